/*
 * Formats a DateTime as a clock time or as a short date through string.Format, using the given
 * format provider or else the current culture. The time node builds a custom pattern from its
 * three flags before formatting.
 */
using System;
using System.Globalization;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings/Formatting")]
public class FormatDateTimeAsTime : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<DateTime> Date;

	[DefaultValue(true)]
	public ValueArgument<bool> Use24HourClock;

	[DefaultValue(true)]
	public ValueArgument<bool> ShowSeconds;

	[DefaultValue(true)]
	public ValueArgument<bool> ShowMilliseconds;

	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.CurrentCulture;

	protected override string Compute(ExecutionContext context)
	{
		DateTime time = Date.Evaluate(context, default(DateTime));
		bool use24HourClock = Use24HourClock.Evaluate(context, true);
		bool showSeconds = ShowSeconds.Evaluate(context, true);
		bool showMilliseconds = ShowMilliseconds.Evaluate(context, true);
		// With all flags true this is "{0:HH:mm:ss.fff}", e.g. "14:05:09.123". The 12-hour clock
		// uses "hh" and appends the provider's AM/PM designator through "tt". The seconds and
		// milliseconds flags are independent, so seconds off with milliseconds on yields
		// "HH:mm.fff".
		string formatString = "{0:" + (use24HourClock ? "HH" : "hh") + ":mm" + (showSeconds ? ":ss" : "") + (showMilliseconds ? ".fff" : "") + (use24HourClock ? "" : " tt") + "}";
		return string.Format(FormatProvider.Evaluate(context, FormatProviderDefault), formatString, time);
	}
}
[NodeCategory("Strings/Formatting")]
public class FormatDateTimeAsDate : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<DateTime> Date;

	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.CurrentCulture;

	protected override string Compute(ExecutionContext context)
	{
		DateTime date = Date.Evaluate(context, default(DateTime));
		// "d" is the provider's short date pattern, so the order of day, month and year follows
		// the culture.
		return string.Format(FormatProvider.Evaluate(context, FormatProviderDefault), "{0:d}", date);
	}
}
