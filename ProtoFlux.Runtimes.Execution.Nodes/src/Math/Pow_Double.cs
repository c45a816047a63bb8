/*
 * Node that returns MathX.Pow with N as the base and Power as the exponent, both evaluated as
 * doubles on each call.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("n<sup>y", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Pow")]
public class Pow_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	public ValueArgument<double> Power;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.Pow(N.Evaluate(context), Power.Evaluate(context));
	}
}
