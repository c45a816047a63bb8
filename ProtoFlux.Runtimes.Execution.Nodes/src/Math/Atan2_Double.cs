/*
 * Node that evaluates its two inputs and returns MathX.Atan2 of them as a double.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Atan2", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan2")]
public class Atan2_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> Y;

	public ValueArgument<double> X;

	protected override double Compute(ExecutionContext context)
	{
		// Y is passed before X, which is the usual atan2 argument order.
		return MathX.Atan2(Y.Evaluate(context), X.Evaluate(context));
	}
}
