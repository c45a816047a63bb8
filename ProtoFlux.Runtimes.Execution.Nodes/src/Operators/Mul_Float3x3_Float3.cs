/*
 * Multiplies a float3x3 by a float3 with the Elements.Core * operator. Unlike the sibling nodes,
 * it gets A and B through their Evaluate calls rather than positional reads.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("x")]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Float3x3_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3x3> A;

	public ValueArgument<float3> B;

	protected override float3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
