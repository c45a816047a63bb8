/*
 * Exposes a power node that raises float4 N to float4 Power through MathX.Pow.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("n<sup>y", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Pow")]
public class Pow_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> N;

	public ValueArgument<float4> Power;

	protected override float4 Compute(ExecutionContext context)
	{
		// N is argument 0 and Power is argument 1, so swapping these reads would swap base and
		// exponent.
		float4 num = 0.ReadValue<float4>(context);
		float4 num2 = 1.ReadValue<float4>(context);
		return MathX.Pow(in num, in num2);
	}
}
