using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Globalization;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_TimeSpan : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<TimeSpan> V;

	public ObjectArgument<string> Format;

	public ObjectArgument<IFormatProvider> FormatProvider;

	#pragma warning disable CS8603, CS8625
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;
    #pragma warning restore CS8603, CS8625

    /// <summary>
    /// TimeSpan rejects unknown format specifiers with FormatException; the fallback then uses the
    /// constant format, so output is still produced.
    /// </summary>
    protected override string Compute(ExecutionContext context)
	{
		TimeSpan v = V.EvaluateRaw(context);
		try
		{
        	return v.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
        } catch (FormatException)
        {
        	return v.ToString();
        }
    }
}
