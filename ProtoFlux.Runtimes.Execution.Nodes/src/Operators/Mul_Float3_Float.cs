/*
 * Multiplies the float3 A by the float B.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("×", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Float3_Float : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> A;

	public ValueArgument<float> B;

	/// <summary>
	/// Both defaults are one, so when they apply the node outputs float3.One and leaves a connected
	/// operand unscaled.
	/// </summary>
	public static float3 ADefault => float3.One;

	public static float BDefault => 1f;

	protected override float3 Compute(ExecutionContext context)
	{
		return context.ReadValue(A) * context.ReadValue(B);
	}
}
