/*
 * Parses a string into a double4x4, writing the success flag to IsParsed and then the matrix to
 * Value. When NumberStyle has a source, the string goes to double4x4.TryParse with that style and
 * the evaluated FormatProvider. Otherwise it goes to RobustParser.TryParse. Any exception from
 * evaluating an input or parsing sets IsParsed to false and Value to a default matrix.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Globalization;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeCategory("Strings/Parsing")]
[NodeName("Parse Double4x4", false)]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Double4x4 : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public ValueArgument<NumberStyles> NumberStyle;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public readonly ValueOutput<double4x4> Value;

    public readonly ValueOutput<bool> IsParsed;

    #pragma warning disable CS8603, CS8625
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;
    #pragma warning restore CS8603, CS8625

    protected override void ComputeOutputs(ExecutionContext context)
	{
		double4x4 result;
        try
        {
        	// Only a connected NumberStyle selects the style-aware overload. FormatProvider is
        	// evaluated only on that path, and its value is passed along unchanged.
        	if (NumberStyle.Source != null)
        	{
        		IsParsed.Write(double4x4.TryParse(Str.Evaluate(context), NumberStyle.Evaluate(context), FormatProvider.Evaluate(context), out result), context);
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
