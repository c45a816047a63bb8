/*
 * Returns the sum of the float3 input A and the float input B. The vector comes first here, and
 * the node shares the "+" Add overload with the other operand orders.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Float3_Float : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> A;

	public ValueArgument<float> B;

	protected override float3 Compute(ExecutionContext context)
	{
		return context.ReadValue(A) + context.ReadValue(B);
	}
}
