/*
 * Tests whether A and B lie within the Epsilon tolerance of each other using MathX.Approximately.
 * It returns one bool for the whole vector, not one per axis, and Epsilon defaults to 1E-06.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("≈", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Approximately")]
public class Approximately_Float3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<float3> A;

	public ValueArgument<float3> B;

	public ValueArgument<float> Epsilon;

	public static float EpsilonDefault => 1E-06f;

	protected override bool Compute(ExecutionContext context)
	{
		float3 b = context.ReadValue(A);
		float3 value = context.ReadValue(B);
		return MathX.Approximately(in b, in value, context.ReadValue(Epsilon));
	}
}
