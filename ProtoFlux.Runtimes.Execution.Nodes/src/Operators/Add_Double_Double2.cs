/*
 * Value node that adds a double2 B to a double A. The scalar stays on the left, so A is evaluated
 * first.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Add")]
public class Add_Double_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double> A;

	public ValueArgument<double2> B;

	protected override double2 Compute(ExecutionContext context)
	{
		// Relies on the library's double-plus-double2 operator, which yields a double2 result.
		return A.Evaluate(context) + B.Evaluate(context);
	}
}
