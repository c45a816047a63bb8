/*
 * Returns the cross product of A and B from MathX.Cross. The cross product is anticommutative, so
 * swapping the two inputs negates the result, and the wiring order matters.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("×<br><size=25%>(cross product)", true)]
[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Cross")]
public class Cross_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> A;

	public ValueArgument<float3> B;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 b = context.ReadValue(A);
		float3 b2 = context.ReadValue(B);
		return MathX.Cross(in b, in b2);
	}
}
