/*
 * Returns the sum of a double A and a double4 B, evaluating A before B; it is Add_Double4_Double
 * with the operand types swapped.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public partial class Add_Double_Double4 : ValueFunctionNode<ExecutionContext, double4>
{
	public ValueArgument<double> A;
	public ValueArgument<double4> B;

	protected override double4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) + B.Evaluate(context);
	}
}
