/*
 * Arc tangent overload that pairs a single float Y with a float4 X and returns a float4 from
 * MathX.Atan2.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan2")]
public class Atan2_Float_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float> Y;

	public ValueArgument<float4> X;

	protected override float4 Compute(ExecutionContext context)
	{
		float num = 0.ReadValue<float>(context);
		float4 num2 = 1.ReadValue<float4>(context);
		// Y is a plain float passed by value, while X goes by in reference.
		return MathX.Atan2(num, in num2);
	}
}
