/*
 * Exposes a LegacyFloorToInt node that reads a float4 and returns an int4 from
 * MathX.LegacyFloorToInt.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// FloorToInt_Float4 references this type in its FeatureUpgradeReplacement attribute.
/// </summary>
[NodeName("LegacyFloorToInt", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LegacyFloorToInt")]
public class LegacyFloorToInt_Float4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<float4> N;

	protected override int4 Compute(ExecutionContext context)
	{
		float4 num = 0.ReadValue<float4>(context);
		return MathX.LegacyFloorToInt(in num);
	}
}
