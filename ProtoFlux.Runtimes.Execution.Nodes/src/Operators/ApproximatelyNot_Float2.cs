/*
 * Value node that returns the inverse of MathX.Approximately for two float2 inputs, using the
 * tolerance from the Epsilon input.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("!≈", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.ApproximatelyNot")]
public class ApproximatelyNot_Float2 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<float2> A;

	public ValueArgument<float2> B;

	public ValueArgument<float> Epsilon;

	/// <summary>
	/// Default tolerance of 1e-6 for Epsilon.
	/// </summary>
	public static float EpsilonDefault => 1E-06f;

	protected override bool Compute(ExecutionContext context)
	{
		// Indices 0, 1 and 2 map to A, B and Epsilon in declaration order, and the leading ! flips
		// the result.
		return !MathX.Approximately(0.ReadValue<float2>(context), 1.ReadValue<float2>(context), 2.ReadValue<float>(context));
	}
}
