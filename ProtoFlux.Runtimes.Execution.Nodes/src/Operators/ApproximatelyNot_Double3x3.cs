/*
 * Node that outputs true when two double3x3 matrices are not approximately equal within Epsilon.
 * It negates the result of Approximately from Elements.Core.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("!≈")]
[NodeOverload("Core.Operators.ApproximatelyNot")]
public class ApproximatelyNot_Double3x3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<double3x3> A;

	public ValueArgument<double3x3> B;

	public ValueArgument<double> Epsilon;

	public static double EpsilonDefault => 9.999999974752427E-07;

	protected override bool Compute(ExecutionContext context)
	{
		// Positions 0, 1 and 2 follow the declared order A, B, Epsilon, so reordering those fields
		// would change which value fills each slot.
		return !ExecutionContextExtensions.ReadValue<double3x3>(0, context).Approximately(ExecutionContextExtensions.ReadValue<double3x3>(1, context), ExecutionContextExtensions.ReadValue<double>(2, context));
	}
}
