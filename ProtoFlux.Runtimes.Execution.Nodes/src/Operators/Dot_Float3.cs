/*
 * Returns the dot product of A and B as a float via MathX.Dot. For example, (1,2,3) and (4,5,6)
 * give 4 + 10 + 18 = 32.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("⋅<br><size=25%>(dot product)", true)]
[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Dot")]
public class Dot_Float3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float3> A;

	public ValueArgument<float3> B;

	protected override float Compute(ExecutionContext context)
	{
		float3 b = context.ReadValue(A);
		float3 b2 = context.ReadValue(B);
		return MathX.Dot(in b, in b2);
	}
}
