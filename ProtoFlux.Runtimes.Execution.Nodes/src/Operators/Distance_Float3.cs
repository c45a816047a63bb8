/*
 * Returns the float distance between the points A and B via MathX.Distance. Unlike most nodes
 * here, it sets only a category and an overload, with no NodeName attribute.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Math.Distance")]
public class Distance_Float3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float3> A;

	public ValueArgument<float3> B;

	protected override float Compute(ExecutionContext context)
	{
		float3 b = context.ReadValue(A);
		float3 b2 = context.ReadValue(B);
		return MathX.Distance(in b, in b2);
	}
}
