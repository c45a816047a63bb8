/*
 * Parses a string into a DateTime with RobustParser.TryParse, writing the success flag to IsParsed
 * and then the result to Value. If evaluating Str or parsing throws, the catch block sets IsParsed
 * to false and Value to default(DateTime).
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeCategory("Strings/Parsing")]
[NodeName("Parse DateTime", false)]
[NodeOverload("Core.Operators.Parse")]
public class Parse_DateTime : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<DateTime> Value;

    public readonly ValueOutput<bool> IsParsed;

    protected override void ComputeOutputs(ExecutionContext context)
	{
		DateTime result;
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
