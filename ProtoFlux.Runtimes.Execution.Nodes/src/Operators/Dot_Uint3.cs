/*
 * Returns the dot product of two uint3 inputs as a float. It converts each input to float3 and
 * calls MathX.Dot.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeName("⋅<br><size=25%>(dot product)", true)]
[NodeOverload("Core.Operators.Dot")]
public class Dot_Uint3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<uint3> A;

	public ValueArgument<uint3> B;

	protected override float Compute(ExecutionContext context)
	{
		uint3 a = A.ReadValue(context);
		// The float3 values are kept in locals because MathX.Dot takes ref arguments.
		float3 a2 = a;
		uint3 b = B.ReadValue(context);
		float3 b2 = b;
		return MathX.Dot(ref a2, ref b2);
	}
}
