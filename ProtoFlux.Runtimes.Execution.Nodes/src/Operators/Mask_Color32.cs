/*
 * Passes the bool4 Mask and the OnFalse color32 to the Mask method of the OnTrue value. The three
 * inputs are evaluated in the order OnTrue, Mask, OnFalse.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Mask", false)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Mask")]
public class Mask_Color32 : ValueFunctionNode<ExecutionContext, color32>
{
	public ValueArgument<color32> OnTrue;

	public ValueArgument<color32> OnFalse;

	public ValueArgument<bool4> Mask;

	protected override color32 Compute(ExecutionContext context)
	{
		return OnTrue.Evaluate(context).Mask(Mask.Evaluate(context), OnFalse.Evaluate(context));
	}
}
