/*
 * Two division overloads sharing the ÷ name and the Core.Operators.Div key: a double2 divided by a
 * double, and a double divided by a double2. Both return a double2 and default every input to one.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("÷", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Div")]
public class Div_Double2_Double : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double2> A;

	public ValueArgument<double> B;

	public static double2 ADefault => double2.One;

	public static double BDefault => 1.0;

	protected override double2 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) / B.Evaluate(context);
	}
}
[NodeName("÷", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Div")]
public class Div_Double_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double> A;

	public ValueArgument<double2> B;

	public static double ADefault => 1.0;

	public static double2 BDefault => double2.One;

	protected override double2 Compute(ExecutionContext context)
	{
		// Here the scalar A is the dividend and the vector B the divisor, the reverse of the
		// overload above.
		return A.Evaluate(context) / B.Evaluate(context);
	}
}
