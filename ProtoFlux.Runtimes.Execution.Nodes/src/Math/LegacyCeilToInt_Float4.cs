/*
 * Exposes a LegacyCeilToInt node that reads a float4 and returns an int4 from
 * MathX.LegacyCeilToInt.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// CeilToInt_Float4 references this type in its FeatureUpgradeReplacement attribute.
/// </summary>
[NodeName("LegacyCeilToInt", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LegacyCeilToInt")]
public class LegacyCeilToInt_Float4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<float4> N;

	protected override int4 Compute(ExecutionContext context)
	{
		float4 num = 0.ReadValue<float4>(context);
		return MathX.LegacyCeilToInt(in num);
	}
}
