/*
 * Parses a string into a TimeSpan with RobustParser.TryParse, writing the success flag to IsParsed
 * and then the result to Value. If evaluating Str or parsing throws, the catch block sets IsParsed
 * to false and Value to default(TimeSpan).
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeCategory("Strings/Parsing")]
[NodeName("Parse TimeSpan", false)]
[NodeOverload("Core.Operators.Parse")]
public class Parse_TimeSpan : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<TimeSpan> Value;

    public readonly ValueOutput<bool> IsParsed;

    protected override void ComputeOutputs(ExecutionContext context)
	{
		TimeSpan result;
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
