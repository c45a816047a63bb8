/*
 * Returns true when A and B are not approximately equal. It does this by negating
 * MathX.Approximately over the Epsilon tolerance.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("!≈", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.ApproximatelyNot")]
public class ApproximatelyNot_Float3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<float3> A;

	public ValueArgument<float3> B;

	public ValueArgument<float> Epsilon;

	/// <summary>
	/// The default tolerance matches Approximately_Float3, so at defaults the two nodes give
	/// opposite answers.
	/// </summary>
	public static float EpsilonDefault => 1E-06f;

	protected override bool Compute(ExecutionContext context)
	{
		float3 b = context.ReadValue(A);
		float3 value = context.ReadValue(B);
		return !MathX.Approximately(in b, in value, context.ReadValue(Epsilon));
	}
}
