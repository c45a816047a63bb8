/*
 * Returns the Nth root of Value by raising it to the power 1/N.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("n√x", false)]
[NodeOverload("Core.Math.NthRoot")]
[NodeCategory("Math")]
public class NthRoot_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> Value;

	public ValueArgument<float> N;

	protected override double Compute(ExecutionContext context)
	{
		// The exponent is computed in float: N 3 gives about 0.333, and N 0 gives positive
		// infinity.
		return MathX.Pow(Value.Evaluate(context), 1f / N.Evaluate(context));
	}
}
