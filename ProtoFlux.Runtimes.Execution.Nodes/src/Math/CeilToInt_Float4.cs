/*
 * Exposes a node that reads a float4 and returns an int4 produced by MathX.CeilToInt.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using Elements.Data;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// Links this node to LegacyCeilToInt_Float4 under the NetCore feature key.
/// </summary>
[FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyCeilToInt_Float4))]
[NodeName("CeilToInt", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.CeilToInt")]
public class CeilToInt_Float4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<float4> N;

	protected override int4 Compute(ExecutionContext context)
	{
		// Argument 0 is N; the output type is int4, not float4.
		float4 num = 0.ReadValue<float4>(context);
		return MathX.CeilToInt(in num);
	}
}
