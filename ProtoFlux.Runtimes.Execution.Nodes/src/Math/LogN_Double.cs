/*
 * Node that returns MathX.Log of N in the given Base. N is passed as the first argument and Base
 * as the second.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Log<sub>N", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LogN")]
public class LogN_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	public ValueArgument<double> Base;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.Log(N.Evaluate(context), Base.Evaluate(context));
	}
}
