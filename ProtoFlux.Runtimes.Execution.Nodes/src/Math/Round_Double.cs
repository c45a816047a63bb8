/*
 * Node that returns MathX.Round of its single double input, keeping the result a double rather
 * than converting it to int.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Round", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Round")]
public class Round_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.Round(N.Evaluate(context));
	}
}
