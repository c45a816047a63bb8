/*
 * Multiplies a float4x4 by a float3 with Elements.Core's * operator for that pair of types,
 * evaluating A before B.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("x", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Float4x4_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float4x4> A;
	public ValueArgument<float3> B;

	protected override float3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
