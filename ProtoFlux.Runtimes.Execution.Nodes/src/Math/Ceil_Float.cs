/*
 * Wraps MathX.Ceil as a float-to-float node; unlike CeilToInt the result stays a float, so 2.3
 * gives 3.0.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Ceil")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Ceil")]
public class Ceil_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        return MathX.Ceil(((IReadable<float>)N).ReadValue(context));
    }
}
