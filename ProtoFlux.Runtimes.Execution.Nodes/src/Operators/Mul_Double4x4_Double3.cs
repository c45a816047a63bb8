/*
 * Node that multiplies a double4x4 by a double3 using the double4x4 * double3 operator, and
 * outputs the resulting double3.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("x")]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Double4x4_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double4x4> A;

	public ValueArgument<double3> B;

	protected override double3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
