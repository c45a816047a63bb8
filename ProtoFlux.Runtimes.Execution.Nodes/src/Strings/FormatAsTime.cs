/*
 * Formats a number of seconds as hours, minutes and seconds with an optional fraction. The digit
 * count is clamped to 0–10, the value is rounded to it, and integer division then splits it into
 * units. Hours are neither padded nor wrapped, so 90000 seconds gives "25:00:00.00".
 */
using System;
using System.Globalization;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings/Formatting")]
public class FormatAsTime : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<float> Time;

	[DefaultValue(2)]
	public ValueArgument<int> DecimalPlaces;

	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.CurrentCulture;

	protected override string Compute(ExecutionContext context)
	{
		float val = Time.Evaluate(context, 0f);
		int decimalPlaces = MathX.Clamp(DecimalPlaces.Evaluate(context, 2), 0, 10);
		// Rounding to the shown places first carries a fraction that would show as one into the
		// seconds, so 59.999 with two places gives "0:01:00.00".
		if (decimalPlaces > 0)
		{
			val = (float)System.Math.Round(val, decimalPlaces, MidpointRounding.AwayFromZero);
		}
		// With zero places there is no rounding and the cast truncates, so 59.9 gives "0:00:59".
		int seconds = (int)val;
		float fraction = val - (float)seconds;
		int minutes = seconds / 60;
		seconds %= 60;
		int hours = minutes / 60;
		minutes %= 60;
		string numberString = null;
		IFormatProvider formatProvider = FormatProvider.Evaluate(context, FormatProviderDefault);
		if (decimalPlaces > 0)
		{
			// Substring(1) drops the leading "0" of "0.50", leaving ".50" with the provider's
			// decimal separator; 3725.5 thus reads "1:02:05.50".
			numberString = fraction.ToString("F" + decimalPlaces.ToString(), formatProvider).Substring(1);
		}
		return hours.ToString(formatProvider) + ":" + minutes.ToString("D2", formatProvider) + ":" + seconds.ToString("D2", formatProvider) + numberString;
	}
}
