/*
 * Turns a float3x3 into a string using the Format and FormatProvider inputs. If the format string
 * is rejected with a FormatException, the same value is formatted again using only the provider.
 */
using System;
using System.Globalization;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting
{
	[NodeOverload("Core.Operators.ToString")]
	[NodeCategory(category: "Strings")]
	public class ToString_Float3x3 : ObjectFunctionNode<ExecutionContext, string>
	{
		public ValueArgument<float3x3> V;
		public ObjectArgument<string> Format;
		public ObjectArgument<IFormatProvider> FormatProvider;

		public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

		protected override string Compute(ExecutionContext context)
		{
			var v = V.ReadValue(context);
			try
			{
				return v.ToString(Format.ReadObject(context), FormatProvider.ReadObject(context));
			}
			catch (FormatException)
			{
				// Only a FormatException leads here; any other exception propagates. The format is
				// dropped, and the provider input is read a second time.
				return v.ToString(FormatProvider.ReadObject(context));
			}
		}
	}
}
