/*
 * Arc tangent overload that pairs a float4 Y with a single float X and returns a float4 from
 * MathX.Atan2.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan2")]
public class Atan2_Float4_Float : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> Y;

	public ValueArgument<float> X;

	protected override float4 Compute(ExecutionContext context)
	{
		float4 num = 0.ReadValue<float4>(context);
		float num2 = 1.ReadValue<float>(context);
		// X is a plain float passed by value, while Y goes by in reference.
		return MathX.Atan2(in num, num2);
	}
}
