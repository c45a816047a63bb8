/*
 * Wraps MathX.LegacyCeilToInt as a node that maps float N to int; CeilToInt_Float names this type
 * in its upgrade attribute.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("LegacyCeilToInt")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LegacyCeilToInt")]
public class LegacyCeilToInt_Float : ValueFunctionNode<ExecutionContext, int>
{
    public ValueArgument<float> N;

    protected override int Compute(ExecutionContext context)
    {
        return MathX.LegacyCeilToInt(((IReadable<float>)N).ReadValue(context));
    }
}
