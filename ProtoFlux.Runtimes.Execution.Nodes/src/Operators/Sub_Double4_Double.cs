/*
 * Subtracts a double B from a double4 A through the Elements.Core operator, evaluating A first,
 * and returns a double4.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public partial class Sub_Double4_Double : ValueFunctionNode<ExecutionContext, double4>
{
	public ValueArgument<double4> A;
	public ValueArgument<double> B;

	protected override double4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) - B.Evaluate(context);
	}
}
