/*
 * Multiplies a double3x3 by a double3 using the matrix-vector * operator of Elements.Core,
 * evaluating A before B.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("x", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Double3x3_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3x3> A;
	public ValueArgument<double3> B;

	protected override double3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
