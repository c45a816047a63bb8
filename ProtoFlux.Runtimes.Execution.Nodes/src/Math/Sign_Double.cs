/*
 * Node that returns MathX.Sign of its input as a double, after passing the input through
 * MathX.FilterNaN with 0.0 as the substitute value.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Sign", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Sign")]
public class Sign_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.Sign(MathX.FilterNaN(N.Evaluate(context), 0.0));
	}
}
