/*
 * Wraps MathX.RoundToInt as a node that turns float N into an int in one call.
 */
using System;
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// The attribute names LegacyRoundToInt_Float with the "NetCore" feature key and 0, which pairs
/// this node with that type.
/// </summary>
[FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyRoundToInt_Float))]
[NodeName("Round To Int")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.RoundToInt")]
public class RoundToInt_Float : ValueFunctionNode<ExecutionContext, int>
{
    public ValueArgument<float> N;

    protected override int Compute(ExecutionContext context)
    {
        return MathX.RoundToInt(((IReadable<float>)N).ReadValue(context));
    }
}
