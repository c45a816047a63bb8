/*
 * Node that reads OnTrue, Mask and OnFalse once each, in that order, and returns uint4.Mask called
 * on onTrue with the bool4 mask and onFalse, the mask steering the choice between the two vectors.
 */
using Elements.Core;
using ProtoFlux.Core;
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeOverload("Core.Operators.Mask")]
[NodeCategory("Operators")]
[NodeName("Mask", false, false, "")]
public class Mask_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
	public ValueArgument<uint4> OnTrue;

	public ValueArgument<uint4> OnFalse;

	public ValueArgument<bool4> Mask;

	protected override uint4 Compute(ExecutionContext context)
	{
		uint4 onTrue = OnTrue.ReadValue(context);
		bool4 mask = Mask.ReadValue(context);
		uint4 onFalse = OnFalse.ReadValue(context);
		return onTrue.Mask(mask, in onFalse);
	}
}
