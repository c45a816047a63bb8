/*
 * Formats a DateTime as a string using the evaluated Format and FormatProvider inputs. An invalid
 * custom format makes DateTime.ToString throw FormatException, and the value is then formatted
 * with the provider alone. Exceptions of any other type propagate.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Globalization;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_DateTime : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<DateTime> V;

	public ObjectArgument<string> Format;

	public ObjectArgument<IFormatProvider> FormatProvider;

	#pragma warning disable CS8603, CS8625
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;
    #pragma warning restore CS8603, CS8625

    protected override string Compute(ExecutionContext context)
	{
		DateTime v = V.EvaluateRaw(context);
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
