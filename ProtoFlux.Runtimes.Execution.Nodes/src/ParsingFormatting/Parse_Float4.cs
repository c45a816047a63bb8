/*
 * Parses a string into a float4, writing the vector to Value and the success flag to IsParsed. If
 * NumberStyle is connected, float4.TryParse is used with that style and FormatProvider; otherwise
 * RobustParser.TryParse reads the string alone. Value is written on every evaluation.
 */
using System;
using System.Globalization;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting
{
	[NodeCategory(category: "Strings/Parsing")]
	[NodeOverload("Core.Operators.Parse")]
	[NodeName(nodeName: "Parse Float4", hidden: false)]
	public class Parse_Float4 : VoidNode<ExecutionContext>
	{
		public ObjectArgument<string> Str;
		public ValueArgument<NumberStyles> NumberStyle;
		public ObjectArgument<IFormatProvider> FormatProvider;
		public readonly ValueOutput<float4> Value;
		public readonly ValueOutput<bool> IsParsed;

		public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

		protected override void ComputeOutputs(ExecutionContext context)
		{
			float4 value;
			try
			{
				// This checks whether a source is wired, not what value it has, so an unconnected
				// NumberStyle also means FormatProvider is never read.
				if (NumberStyle.Source != null)
				{
					IsParsed.Write(float4.TryParse(Str.ReadObject(context), NumberStyle.ReadValue(context),
						FormatProvider.ReadObject(context), out value), context);
				}
				else
				{
					IsParsed.Write(RobustParser.TryParse(Str.ReadObject(context), out value), context);
				}
			}
			catch
			{
				// Any exception thrown while reading inputs or parsing is reported as a failed
				// parse with a default vector, and is not passed on.
				IsParsed.Write(false, context);
				value = default(float4);
			}

			Value.Write(value, context);
		}

		public Parse_Float4()
		{
			Value = new ValueOutput<float4>(this);
			IsParsed = new ValueOutput<bool>(this);
		}
	}
}
