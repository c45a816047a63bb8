/*
 * Node that returns MathX.Ceil of its single double input, keeping the result a double rather than
 * converting it to int.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Ceil", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Ceil")]
public class Ceil_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.Ceil(N.Evaluate(context));
	}
}
