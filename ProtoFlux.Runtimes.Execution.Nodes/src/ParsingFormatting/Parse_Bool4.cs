/*
 * Reads a string input, parses it into a bool4 through RobustParser, and writes both the parsed
 * value and a success flag. Any exception thrown while reading or parsing is caught and reported
 * as a failed parse with a default value.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeName("Parse Bool4", false)]
[NodeCategory("Strings/Parsing")]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Bool4 : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<bool4> Value;
    public readonly ValueOutput<bool> IsParsed;

    public Parse_Bool4()
    {
        Value = new ValueOutput<bool4>(this);
        IsParsed = new ValueOutput<bool>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        bool4 value;
        try
        {
            IsParsed.Write(RobustParser.TryParse(Str.ReadObject(context), out value), context);
        }
        catch
        {
            IsParsed.Write(false, context);
            // Needed because the out variable is not definitely assigned when the call throws, and
            // Value.Write below must have a value to write.
            value = default;
        }
        // Placed after the try/catch so Value gets written on every evaluation, whether parsing
        // succeeded or not.
        Value.Write(value, context);
    }
}
