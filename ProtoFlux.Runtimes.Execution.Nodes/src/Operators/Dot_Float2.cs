/*
 * Value node that returns, as a float, the MathX.Dot product of float2 inputs A and B.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("⋅<br><size=25%>(dot product)", true)]
[NodeCategory("Operators/Vectors")]
[NodeOverloadAttribute("Core.Operators.Dot")]
public class Dot_Float2 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float2> A;

	public ValueArgument<float2> B;

	protected override float Compute(ExecutionContext context)
	{
		// Indices 0 and 1 follow the declaration order of A and B, and they become the first and
		// second arguments of MathX.Dot.
		return MathX.Dot(0.ReadValue<float2>(context), 1.ReadValue<float2>(context));
	}
}
