/*
 * Value node that returns MathX.Approximately for two double2 inputs A and B, using the float
 * tolerance the Epsilon input supplies.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("≈", false)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Approximately")]
public class Approximately_Double2 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<double2> A;

	public ValueArgument<double2> B;

	public ValueArgument<double> Epsilon;

	/// <summary>
	/// Default tolerance for Epsilon, about one millionth.
	/// </summary>
	public static double EpsilonDefault => 9.999999974752427E-07;

	protected override bool Compute(ExecutionContext context)
	{
		// Indices 0, 1 and 2 follow the declaration order of A, B and Epsilon.
		return MathX.Approximately(0.ReadValue<double2>(context), 1.ReadValue<double2>(context), 2.ReadValue<double>(context));
	}
}
