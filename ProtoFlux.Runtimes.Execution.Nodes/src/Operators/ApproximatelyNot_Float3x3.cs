/*
 * Float version of the !≈ node: it outputs the negation of float3x3.Approximately applied to A and
 * B with the Epsilon tolerance.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("!≈")]
[NodeOverload("Core.Operators.ApproximatelyNot")]
public class ApproximatelyNot_Float3x3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<float3x3> A;

	public ValueArgument<float3x3> B;

	public ValueArgument<float> Epsilon;

	public static float EpsilonDefault => 1E-06f;

	protected override bool Compute(ExecutionContext context)
	{
		// The first matrix is read at position 0, the second at 1 and the tolerance at 2, matching
		// the field order.
		return !ExecutionContextExtensions.ReadValue<float3x3>(0, context).Approximately(ExecutionContextExtensions.ReadValue<float3x3>(1, context), ExecutionContextExtensions.ReadValue<float>(2, context));
	}
}
