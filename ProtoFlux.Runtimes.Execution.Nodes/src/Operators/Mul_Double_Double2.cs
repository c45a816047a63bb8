/*
 * Value node that multiplies double A by double2 B with the library's scalar-by-vector operator,
 * and it declares defaults for both inputs.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("×", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Mul")]
public class Mul_Double_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double> A;

	public ValueArgument<double2> B;

	/// <summary>
	/// A defaults to 1, the factor that leaves B unchanged.
	/// </summary>
	public static double ADefault => 1.0;

	public static double2 BDefault => double2.One;

	protected override double2 Compute(ExecutionContext context)
	{
		// The scalar is on the left, so A is evaluated first and the result is a double2.
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
