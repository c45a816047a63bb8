/*
 * Subtracts the float B from the float3 A, with the vector on the left. The operand order is the
 * reverse of Sub_Float_Float3, so the two give different results.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("-", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Float3_Float : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> A;

	public ValueArgument<float> B;

	protected override float3 Compute(ExecutionContext context)
	{
		return context.ReadValue(A) - context.ReadValue(B);
	}
}
