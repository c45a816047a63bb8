/*
 * Returns the squared length of A from float3.SqrMagnitude. For example, (1,2,2) gives 1 + 4 + 4 =
 * 9, without the square root that the Magnitude node takes.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("|V|<sup>2</sup>", true)]
[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.SqrMagnitude")]
public class SqrMagnitude_Float3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float3> A;

	protected override float Compute(ExecutionContext context)
	{
		return context.ReadValue(A).SqrMagnitude;
	}
}
