/*
 * Node that returns MathX.Floor of its single double input, keeping the result a double rather
 * than converting it to int.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Floor", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Floor")]
public class Floor_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.Floor(N.Evaluate(context));
	}
}
