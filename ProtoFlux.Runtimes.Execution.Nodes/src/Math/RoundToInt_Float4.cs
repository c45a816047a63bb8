/*
 * Exposes a Round To Int node that reads a float4 and returns an int4 produced by
 * MathX.RoundToInt.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using Elements.Data;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// Links this node to LegacyRoundToInt_Float4 under the NetCore feature key.
/// </summary>
[FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyRoundToInt_Float4))]
[NodeName("Round To Int", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.RoundToInt")]
public class RoundToInt_Float4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<float4> N;

	protected override int4 Compute(ExecutionContext context)
	{
		// Argument 0 is N; the output type is int4, not float4.
		float4 num = 0.ReadValue<float4>(context);
		return MathX.RoundToInt(in num);
	}
}
