/*
 * Node that returns MathX.CeilToInt of a double input as an int.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// Links this node to LegacyCeilToInt_Double through the "NetCore" feature upgrade entry.
/// </summary>
[FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyCeilToInt_Double))]
[NodeName("CeilToInt", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.CeilToInt")]
public class CeilToInt_Double : ValueFunctionNode<ExecutionContext, int>
{
	public ValueArgument<double> N;

	protected override int Compute(ExecutionContext context)
	{
		return MathX.CeilToInt(N.Evaluate(context));
	}
}
