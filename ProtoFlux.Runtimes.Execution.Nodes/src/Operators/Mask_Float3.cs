/*
 * Builds a float3 by calling float3.Mask on the OnTrue value, passing the bool3 Mask and the
 * OnFalse value. The three inputs are read in the order OnTrue, Mask, OnFalse before the call.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Mask", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mask")]
public class Mask_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> OnTrue;

	public ValueArgument<float3> OnFalse;

	public ValueArgument<bool3> Mask;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 obj = context.ReadValue(OnTrue);
		bool3 mask = context.ReadValue(Mask);
		float3 onFalse = context.ReadValue(OnFalse);
		return obj.Mask(mask, in onFalse);
	}
}
