/*
 * Parses a string into a color with RobustParser.TryParse, writing the success flag to IsParsed
 * and then the result to Value. If evaluating Str or parsing throws, the exception is caught and
 * the node outputs IsParsed false and a default color.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeCategory("Strings/Parsing")]
[NodeName("Parse Color", false)]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Color : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<color> Value;

    public readonly ValueOutput<bool> IsParsed;

    protected override void ComputeOutputs(ExecutionContext context)
	{
		color result;
        try
        {
        	IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out result), context);
        }
        catch
        {
        	IsParsed.Write(value: false, context);
        	result = default;
        }
		Value.Write(result, context);
	}
}
