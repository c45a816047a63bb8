/*
 * Node that returns MathX.PingPongSafe of N over the given Length. It passes N first and Length
 * second, and does no range checking of its own.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Ping Pong", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	public ValueArgument<double> Length;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.PingPongSafe(N.Evaluate(context), Length.Evaluate(context));
	}
}
