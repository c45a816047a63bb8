/*
 * Value node that returns, as a float, the MathX.Angle result for the two float2 inputs A and B.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("°<br><size=25%>(angle)", true)]
[NodeCategory("Operators/Vectors")]
[NodeOverloadAttribute("Core.Operators.Angle")]
public class Angle_Float2 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float2> A;

	public ValueArgument<float2> B;

	protected override float Compute(ExecutionContext context)
	{
		// Indices 0 and 1 follow the declaration order of A and B, so A is the first argument to
		// MathX.Angle.
		return MathX.Angle(0.ReadValue<float2>(context), 1.ReadValue<float2>(context));
	}
}
