/*
 * Formats a bool3 input as a string using the FormatProvider input; the returned string is the
 * node's result.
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
public class ToString_Bool3 : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<bool3> V;

	public ObjectArgument<string> Format;

	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override string Compute(ExecutionContext context)
	{
		// V is read once and passed with the wired provider to ToString. There is no exception
		// handling around this call, so anything ToString throws propagates to the caller.
		return V.ReadValue(context).ToString(FormatProvider.ReadObject(context));
	}
}
