/*
 * Value node that multiplies double2 A by double B with the library's vector-by-scalar operator,
 * and it declares defaults for both inputs.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("×", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Mul")]
public class Mul_Double2_Double : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double2> A;

	public ValueArgument<double> B;

	public static double2 ADefault => double2.One;

	/// <summary>
	/// B defaults to 1, the factor that leaves A unchanged.
	/// </summary>
	public static double BDefault => 1.0;

	protected override double2 Compute(ExecutionContext context)
	{
		// C# evaluates A before B, and the result is a double2.
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
