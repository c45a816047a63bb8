/*
 * Converts a string into a float2. It picks the parser by whether NumberStyle is wired: style and
 * provider go to float2.TryParse, or else RobustParser handles the text alone. The success flag
 * goes to IsParsed.
 */
using System;
using System.Buffers.Text;
using System.Globalization;
using System.Runtime.CompilerServices;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ProtoFlux.Core;
using Renderite.Shared;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeName("Parse Float2")]
[NodeCategory("Strings/Parsing")]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Float2 : VoidNode<ExecutionContext>
{
	public ObjectArgument<string> Str;

	public ValueArgument<NumberStyles> NumberStyle;

	public ObjectArgument<IFormatProvider> FormatProvider;

	public readonly ValueOutput<float2> Value;

	public readonly ValueOutput<bool> IsParsed;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		float2 result;
		try
		{
			// The check is on the connection (Source), not on the style value. The FormatProvider
			// input is read only inside this branch and ignored on the RobustParser path.
			if (NumberStyle.Source != null)
			{
				IsParsed.Write(float2.TryParse(Str.ReadObject(context), NumberStyle.ReadValue(context), FormatProvider.ReadObject(context), out result), context);
			}
			else
			{
				IsParsed.Write(RobustParser.TryParse(Str.ReadObject(context), out result), context);
			}
		}
		catch
		{
			IsParsed.Write(value: false, context);
			result = default(float2);
		}
		Value.Write(result, context);
	}

	public Parse_Float2()
	{
		Value = new ValueOutput<float2>(this);
		IsParsed = new ValueOutput<bool>(this);
	}
}
