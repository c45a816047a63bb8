/*
 * Node that returns MathX.Log10 of its double input. No domain check is made here, so zero and
 * negative inputs go straight to MathX.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Log<sub>e10", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Log10")]
public class Log10_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.Log10(N.Evaluate(context));
	}
}
