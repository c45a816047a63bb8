/*
 * Divides the float3 A by the float B.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("÷", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Div")]
public class Div_Float3_Float : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> A;

	public ValueArgument<float> B;

	/// <summary>
	/// ADefault and BDefault are both one, so when these defaults apply the divisor is never zero
	/// and the node yields float3.One.
	/// </summary>
	public static float3 ADefault => float3.One;

	public static float BDefault => 1f;

	protected override float3 Compute(ExecutionContext context)
	{
		return context.ReadValue(A) / context.ReadValue(B);
	}
}
