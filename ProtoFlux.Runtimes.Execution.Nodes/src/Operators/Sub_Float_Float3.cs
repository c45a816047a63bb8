/*
 * Subtracts the float3 B from the float A, with the scalar on the left. Swapping this with
 * Sub_Float3_Float negates the result rather than giving the same value.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("-", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Float_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float> A;

	public ValueArgument<float3> B;

	protected override float3 Compute(ExecutionContext context)
	{
		return context.ReadValue(A) - context.ReadValue(B);
	}
}
