/*
 * Returns the angle between two uint3 vectors as a float. It converts both to float3 and passes
 * them to MathX.Angle.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeName("°<br><size=25%>(angle)", true)]
[NodeOverload("Core.Operators.Angle")]
public class Angle_Uint3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<uint3> A;

	public ValueArgument<uint3> B;

	protected override float Compute(ExecutionContext context)
	{
		uint3 a = A.ReadValue(context);
		// The converted values are kept in locals because MathX.Angle takes its arguments by ref.
		float3 a2 = a;
		uint3 b = B.ReadValue(context);
		float3 b2 = b;
		return MathX.Angle(ref a2, ref b2);
	}
}
