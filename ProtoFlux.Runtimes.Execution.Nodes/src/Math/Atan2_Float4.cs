/*
 * Exposes a two-input arc tangent node that reads float4 Y and X and returns the MathX.Atan2
 * result.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Atan2", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan2")]
public class Atan2_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> Y;

	public ValueArgument<float4> X;

	protected override float4 Compute(ExecutionContext context)
	{
		// Y is read from argument 0 and X from argument 1, and they reach Atan2 in that same Y, X
		// order.
		float4 num = 0.ReadValue<float4>(context);
		float4 num2 = 1.ReadValue<float4>(context);
		return MathX.Atan2(in num, in num2);
	}
}
