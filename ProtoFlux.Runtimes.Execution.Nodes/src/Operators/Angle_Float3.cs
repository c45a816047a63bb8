/*
 * Reads the two float3 inputs A and B and returns the angle between them as one float, as computed
 * by MathX.Angle, under the Angle overload.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("°<br><size=25%>(angle)", true)]
[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Angle")]
public class Angle_Float3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float3> A;

	public ValueArgument<float3> B;

	protected override float Compute(ExecutionContext context)
	{
		float3 b = context.ReadValue(A);
		float3 b2 = context.ReadValue(B);
		return MathX.Angle(in b, in b2);
	}
}
