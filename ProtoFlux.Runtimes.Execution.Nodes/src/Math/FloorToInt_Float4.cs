/*
 * Exposes a node that reads a float4 and returns an int4 produced by MathX.FloorToInt.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using Elements.Data;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// Links this node to LegacyFloorToInt_Float4 under the NetCore feature key.
/// </summary>
[FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyFloorToInt_Float4))]
[NodeName("FloorToInt", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.FloorToInt")]
public class FloorToInt_Float4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<float4> N;

	protected override int4 Compute(ExecutionContext context)
	{
		// Argument 0 is N; the output type is int4, not float4.
		float4 num = 0.ReadValue<float4>(context);
		return MathX.FloorToInt(in num);
	}
}
