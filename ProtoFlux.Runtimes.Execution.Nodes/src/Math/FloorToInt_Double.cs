/*
 * Node that returns MathX.FloorToInt of a double input as an int.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// Links this node to LegacyFloorToInt_Double through the "NetCore" feature upgrade entry.
/// </summary>
[FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyFloorToInt_Double))]
[NodeName("FloorToInt", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.FloorToInt")]
public class FloorToInt_Double : ValueFunctionNode<ExecutionContext, int>
{
	public ValueArgument<double> N;

	protected override int Compute(ExecutionContext context)
	{
		return MathX.FloorToInt(N.Evaluate(context));
	}
}
