/*
 * Subtracts a double4 B from a double A, so the scalar is the minuend. A is evaluated first and
 * the result is a double4.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public partial class Sub_Double_Double4 : ValueFunctionNode<ExecutionContext, double4>
{
	public ValueArgument<double> A;
	public ValueArgument<double4> B;

	protected override double4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) - B.Evaluate(context);
	}
}
