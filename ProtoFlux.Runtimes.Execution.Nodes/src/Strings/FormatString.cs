/*
 * Fills a composite format string with any number of parameters via string.Format, using the given
 * format provider or else the current culture.
 */
using System;
using System.Globalization;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Nodes.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings/Formatting")]
[NodeName("Format", false)]
public class FormatString : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> Format;

	public readonly ObjectArgumentList<object> Parameters = new ObjectArgumentList<object>();

	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.CurrentCulture;

	protected override string Compute(ExecutionContext context)
	{
		string format = Format.Evaluate(context, null);
		if (string.IsNullOrEmpty(format))
		{
			return format;
		}
		// Each parameter passes through Configuration.WrapToString first. The array length equals
		// Parameters.Count, so placeholders {0} to {Count-1} are in range.
		object[] stringParameters = new object[Parameters.Count];
		for (int i = 0; i < Parameters.Count; i++)
		{
			stringParameters[i] = Configuration.WrapToString(Parameters.Evaluate(i, context, null));
		}
		IFormatProvider formatProvider = FormatProvider.Evaluate(context, FormatProviderDefault);
		// A placeholder beyond the parameter count or a malformed brace makes string.Format throw
		// a FormatException, which the node reports as null.
		try
		{
			return string.Format(formatProvider, format, stringParameters);
		}
		catch
		{
			return null;
		}
	}
}
