/*
 * Formats a TimeSpan as hh:mm with optional seconds and milliseconds, and prefixes days only when
 * they are nonzero.
 */
using System;
using System.Globalization;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings/Formatting")]
public class FormatTimespan : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<TimeSpan> TimeSpan;

	[DefaultValue(true)]
	public ValueArgument<bool> ShowSeconds;

	[DefaultValue(true)]
	public ValueArgument<bool> ShowMilliseconds;

	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.CurrentCulture;

	protected override string Compute(ExecutionContext context)
	{
		TimeSpan time = TimeSpan.Evaluate(context, default(TimeSpan));
		bool showSeconds = ShowSeconds.Evaluate(context, true);
		bool showMilliseconds = ShowMilliseconds.Evaluate(context, true);
		// Custom TimeSpan patterns print no sign and need their literals escaped, so a literal "-"
		// is added for negative spans. Example: 1 day 2:03:04.5 gives "01.02:03:04.500", and minus
		// 90 seconds gives "-00:01:30.000".
		string formatString = "{0:" + ((time < System.TimeSpan.Zero) ? "\\-" : "") + ((time.Days != 0) ? "dd\\." : "") + "hh\\:mm" + (showSeconds ? "\\:ss" : "") + (showMilliseconds ? "\\.fff" : "") + "}";
		return string.Format(FormatProvider.Evaluate(context, FormatProviderDefault), formatString, time);
	}
}
