/*
 * Wraps MathX.CeilToInt as a node that takes float N and yields an int, so the output type differs
 * from the input type.
 */
using System;
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// This attribute names LegacyCeilToInt_Float with the "NetCore" feature key and 0, which pairs
/// this node with that type.
/// </summary>
[FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyCeilToInt_Float))]
[NodeName("CeilToInt")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.CeilToInt")]
public class CeilToInt_Float : ValueFunctionNode<ExecutionContext, int>
{
    public ValueArgument<float> N;

    protected override int Compute(ExecutionContext context)
    {
        return MathX.CeilToInt(((IReadable<float>)N).ReadValue(context));
    }
}
