/*
 * Multiplies the float A by the float3 B, with the scalar first. Both defaults are one, so a node
 * on defaults outputs float3.One and a lone connected input passes through unchanged.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("×", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Float_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float> A;

	public ValueArgument<float3> B;

	public static float ADefault => 1f;

	public static float3 BDefault => float3.One;

	protected override float3 Compute(ExecutionContext context)
	{
		return context.ReadValue(A) * context.ReadValue(B);
	}
}
