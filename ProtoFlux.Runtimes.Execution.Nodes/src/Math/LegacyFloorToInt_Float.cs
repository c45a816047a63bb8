/*
 * Wraps MathX.LegacyFloorToInt as a node that maps float N to int; FloorToInt_Float names this
 * type in its upgrade attribute.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("LegacyFloorToInt")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LegacyFloorToInt")]
public class LegacyFloorToInt_Float : ValueFunctionNode<ExecutionContext, int>
{
    public ValueArgument<float> N;

    protected override int Compute(ExecutionContext context)
    {
        return MathX.LegacyFloorToInt(((IReadable<float>)N).ReadValue(context));
    }
}
