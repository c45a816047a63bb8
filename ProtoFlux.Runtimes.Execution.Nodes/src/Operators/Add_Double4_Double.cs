/*
 * Evaluates a double4 A and a double B, A first, and returns their sum through the Elements.Core
 * operator that adds a double to a double4.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public partial class Add_Double4_Double : ValueFunctionNode<ExecutionContext, double4>
{
	public ValueArgument<double4> A;
	public ValueArgument<double> B;

	protected override double4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) + B.Evaluate(context);
	}
}
