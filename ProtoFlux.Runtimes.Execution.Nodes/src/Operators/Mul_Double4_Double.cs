/*
 * Multiplies a double4 A by a double B through the Elements.Core operator, evaluating A first, and
 * returns a double4.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("×", true)]
[NodeOverload("Core.Operators.Mul")]
public partial class Mul_Double4_Double : ValueFunctionNode<ExecutionContext, double4>
{
	public ValueArgument<double4> A;
	public ValueArgument<double> B;

	public new static double4 ADefault => double4.One;
	/// <summary>
	/// The float literal 1.0f widens to exactly 1.0 as a double, so both defaults are one.
	/// </summary>
	public new static double BDefault => 1.0f;

	protected override double4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
