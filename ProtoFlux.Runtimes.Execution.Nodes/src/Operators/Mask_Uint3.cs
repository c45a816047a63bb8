/*
 * Chooses between two uint3 values under a bool3 mask by passing OnTrue, Mask and OnFalse to
 * uint3.Mask.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Mask", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mask")]
public class Mask_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public ValueArgument<uint3> OnTrue;

	public ValueArgument<uint3> OnFalse;

	public ValueArgument<bool3> Mask;

	protected override uint3 Compute(ExecutionContext context)
	{
		uint3 a = OnTrue.ReadValue(context);
		bool3 mask = Mask.ReadValue(context);
		// OnFalse is kept in a local because Mask takes it by ref.
		uint3 a2 = OnFalse.ReadValue(context);
		return a.Mask(mask, ref a2);
	}
}
