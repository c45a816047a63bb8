/*
 * Formats a colorX as a string using the evaluated Format and FormatProvider inputs. If that call
 * throws FormatException, the value is formatted again with the provider alone, so a rejected
 * format string still yields text. Exceptions of any other type propagate.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Globalization;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_ColorX : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<colorX> V;

	public ObjectArgument<string> Format;

	public ObjectArgument<IFormatProvider> FormatProvider;

	#pragma warning disable CS8603, CS8625
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;
    #pragma warning restore CS8603, CS8625

    protected override string Compute(ExecutionContext context)
	{
		colorX v = V.EvaluateRaw(context);
		try
		{
        	return v.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
        } catch (FormatException _)
        {
        	// FormatProvider is evaluated a second time here, after the first attempt failed.
        	return v.ToString(FormatProvider.Evaluate(context));
        }
    }
}
