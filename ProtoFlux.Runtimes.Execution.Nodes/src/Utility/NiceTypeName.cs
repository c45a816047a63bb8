/*
 * Gives a readable name for a Type through GetNiceName, with generic-argument brackets set by
 * OpenSymbol and CloseSymbol, which default to "<" and ">".
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Utility;

[NodeCategory("Utility")]
public class NiceTypeName : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<Type> Type;

	[DefaultValue("<")]
	public ObjectArgument<string> OpenSymbol;

	[DefaultValue(">")]
	public ObjectArgument<string> CloseSymbol;

	protected override string Compute(ExecutionContext context)
	{
		Type type = Type.Evaluate(context, null);
		string openSymbol = OpenSymbol.Evaluate(context, "<");
		string closeSymbol = CloseSymbol.Evaluate(context, ">");
		// A null type yields null; both symbols are still evaluated first.
		if (type == null)
		{
			return null;
		}
		return type.GetNiceName(openSymbol, closeSymbol, "+");
	}
}
