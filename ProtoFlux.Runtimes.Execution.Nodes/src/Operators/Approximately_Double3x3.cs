/*
 * Node that outputs whether two double3x3 matrices are approximately equal within Epsilon. It
 * makes the same comparison as the !≈ node but does not negate the result.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("≈")]
[NodeOverload("Core.Operators.Approximately")]
public class Approximately_Double3x3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<double3x3> A;

	public ValueArgument<double3x3> B;

	public ValueArgument<double> Epsilon;

	public static double EpsilonDefault => 9.999999974752427E-07;

	protected override bool Compute(ExecutionContext context)
	{
		// The inputs are read by index 0, 1 and 2, which matches the declaration order of A, B and
		// Epsilon.
		return ExecutionContextExtensions.ReadValue<double3x3>(0, context).Approximately(ExecutionContextExtensions.ReadValue<double3x3>(1, context), ExecutionContextExtensions.ReadValue<double>(2, context));
	}
}
