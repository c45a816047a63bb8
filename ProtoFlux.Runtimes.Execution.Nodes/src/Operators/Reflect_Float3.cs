/*
 * Returns MathX.ReflectVector applied to A and then B, in that order. Swapping the inputs changes
 * which vector is reflected, so the wiring order matters.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Reflect", true)]
[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Reflect")]
public class Reflect_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> A;

	public ValueArgument<float3> B;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 b = context.ReadValue(A);
		float3 b2 = context.ReadValue(B);
		return MathX.ReflectVector(in b, in b2);
	}
}
