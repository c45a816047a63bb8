/*
 * Parses a string into a floatQ, writing the success flag to IsParsed and then the quaternion to
 * Value. When NumberStyle has a source, the string goes to floatQ.TryParse with that style and the
 * evaluated FormatProvider. Otherwise it goes to RobustParser.TryParse. Any exception from
 * evaluating an input or parsing sets IsParsed to false and Value to a default floatQ.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Globalization;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeCategory("Strings/Parsing")]
[NodeName("Parse FloatQ", false)]
[NodeOverload("Core.Operators.Parse")]
public class Parse_FloatQ : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public ValueArgument<NumberStyles> NumberStyle;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public readonly ValueOutput<floatQ> Value;

    public readonly ValueOutput<bool> IsParsed;

    #pragma warning disable CS8603, CS8625
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;
    #pragma warning restore CS8603, CS8625

    protected override void ComputeOutputs(ExecutionContext context)
	{
		floatQ result;
        try
        {
        	// Only a connected NumberStyle selects the style-aware overload. FormatProvider is
        	// evaluated only on that path, and its value is passed along unchanged.
        	if (NumberStyle.Source != null)
        	{
        		IsParsed.Write(floatQ.TryParse(Str.Evaluate(context), NumberStyle.Evaluate(context), FormatProvider.Evaluate(context), out result), context);
        	}
        	else
        	{
        		IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out result), context);
        	}
        }
        catch
        {
        	IsParsed.Write(value: false, context);
        	result = default;
        }
		Value.Write(result, context);
	}
}
