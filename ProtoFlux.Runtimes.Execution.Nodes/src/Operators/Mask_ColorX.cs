/*
 * Passes the bool4 Mask and the OnFalse colorX to the Mask method of the OnTrue value. The three
 * inputs are evaluated in the order OnTrue, Mask, OnFalse.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Mask", false)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Mask")]
public class Mask_ColorX : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> OnTrue;

	public ValueArgument<colorX> OnFalse;

	public ValueArgument<bool4> Mask;

	protected override colorX Compute(ExecutionContext context)
	{
		return OnTrue.Evaluate(context).Mask(Mask.Evaluate(context), OnFalse.Evaluate(context));
	}
}
