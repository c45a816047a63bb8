/*
 * Node that returns MathX.Clamp01 of its double input, evaluating the input once per Compute call.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Clamp01", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Clamp01")]
public class Clamp01_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.Clamp01(N.Evaluate(context));
	}
}
