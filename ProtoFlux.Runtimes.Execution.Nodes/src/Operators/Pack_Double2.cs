/*
 * Value node that builds a double2 from two doubles. Index 0 (X) becomes the first constructor
 * argument and index 1 (Y) the second, so X=2 and Y=7 give new double2(2, 7).
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Pack xy", false)]
[NodeCategory("Operators/Packing")]
[NodeOverloadAttribute("Core.Operators.Pack2")]
public class Pack_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double> X;

	public ValueArgument<double> Y;

	protected override double2 Compute(ExecutionContext context)
	{
		return new double2(0.ReadValue<double>(context), 1.ReadValue<double>(context));
	}
}
