/*
 * Divides the float A by the float3 B, the reverse of Div_Float3_Float. Both defaults are one, so
 * when they apply the divisor B is float3.One rather than zero.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("÷", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Div")]
public class Div_Float_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float> A;

	public ValueArgument<float3> B;

	public static float ADefault => 1f;

	public static float3 BDefault => float3.One;

	protected override float3 Compute(ExecutionContext context)
	{
		return context.ReadValue(A) / context.ReadValue(B);
	}
}
