/*
 * Wraps MathX.LegacyRoundToInt as a node that maps float N to int; RoundToInt_Float names this
 * type in its upgrade attribute.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("LegacyRoundToInt")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LegacyRoundToInt")]
public class LegacyRoundToInt_Float : ValueFunctionNode<ExecutionContext, int>
{
    public ValueArgument<float> N;

    protected override int Compute(ExecutionContext context)
    {
        return MathX.LegacyRoundToInt(((IReadable<float>)N).ReadValue(context));
    }
}
