/*
 * Value node that subtracts double B from double2 A through the library's vector-minus-scalar
 * operator.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("-", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Sub")]
public class Sub_Double2_Double : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double2> A;

	public ValueArgument<double> B;

	protected override double2 Compute(ExecutionContext context)
	{
		// C# evaluates A before B, and the operand order sets the sign of the result.
		return A.Evaluate(context) - B.Evaluate(context);
	}
}
