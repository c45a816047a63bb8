/*
 * Converts a long2 to a string, first using both the Format string and the FormatProvider input.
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

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Long2 : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<long2> V;

	public ObjectArgument<string> Format;

	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override string Compute(ExecutionContext context)
	{
		// The value is read before the try so the fallback does not re-evaluate V.
		long2 val = V.ReadValue(context);
		try
		{
			return val.ToString(Format.ReadObject(context), FormatProvider.ReadObject(context));
		}
		catch (FormatException)
		{
			// Only a FormatException is caught; the long2 is then formatted with the provider
			// alone, and other exceptions still propagate.
			return val.ToString(FormatProvider.ReadObject(context));
		}
	}
}
