/*
 * Multiplies a double A by a double4 B, evaluating A first, and returns a double4; it is
 * Mul_Double4_Double with the operands swapped.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("×", true)]
[NodeOverload("Core.Operators.Mul")]
public partial class Mul_Double_Double4 : ValueFunctionNode<ExecutionContext, double4>
{
	public ValueArgument<double> A;
	public ValueArgument<double4> B;

	/// <summary>
	/// The float literal 1.0f widens to exactly 1.0 as a double, so both defaults are one.
	/// </summary>
	public new static double ADefault => 1.0f;
	public new static double4 BDefault => double4.One;

	protected override double4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
