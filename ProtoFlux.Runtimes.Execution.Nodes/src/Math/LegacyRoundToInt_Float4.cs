/*
 * Exposes a LegacyRoundToInt node that reads a float4 and returns an int4 from
 * MathX.LegacyRoundToInt.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// RoundToInt_Float4 references this type in its FeatureUpgradeReplacement attribute.
/// </summary>
[NodeName("LegacyRoundToInt", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LegacyRoundToInt")]
public class LegacyRoundToInt_Float4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<float4> N;

	protected override int4 Compute(ExecutionContext context)
	{
		float4 num = 0.ReadValue<float4>(context);
		return MathX.LegacyRoundToInt(in num);
	}
}
