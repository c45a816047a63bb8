/*
 * Node that returns MathX.RoundToInt of a double input as an int.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// Links this node to LegacyRoundToInt_Double through the "NetCore" feature upgrade entry.
/// </summary>
[FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyRoundToInt_Double))]
[NodeName("Round To Int", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.RoundToInt")]
public class RoundToInt_Double : ValueFunctionNode<ExecutionContext, int>
{
	public ValueArgument<double> N;

	protected override int Compute(ExecutionContext context)
	{
		return MathX.RoundToInt(N.Evaluate(context));
	}
}
