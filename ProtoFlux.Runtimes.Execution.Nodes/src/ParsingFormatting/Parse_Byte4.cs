/*
 * Turns a string input into a byte4 with RobustParser, writing the result to Value and whether it
 * succeeded to IsParsed. Exceptions from reading the input or parsing are caught, giving IsParsed
 * false and Value the default byte4.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeName("Parse Byte4", false)]
[NodeCategory("Strings/Parsing")]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Byte4 : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<byte4> Value;
    public readonly ValueOutput<bool> IsParsed;

    public Parse_Byte4()
    {
        Value = new ValueOutput<byte4>(this);
        IsParsed = new ValueOutput<bool>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        byte4 value;
        try
        {
            IsParsed.Write(RobustParser.TryParse(Str.ReadObject(context), out value), context);
        }
        catch
        {
            IsParsed.Write(false, context);
            // Gives the out variable a definite value on the exception path, so the shared
            // Value.Write after the catch compiles.
            value = default;
        }
        Value.Write(value, context);
    }
}
