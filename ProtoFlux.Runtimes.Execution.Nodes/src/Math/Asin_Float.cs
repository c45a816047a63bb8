/*
 * Wraps MathX.Asin as a float node: Compute reads N through its IReadable<float> view and returns
 * the arcsine unchanged.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Sin<sup>-1")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Asin")]
public class Asin_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        // Nothing is clamped here, so how out-of-range input is handled is left to MathX.Asin.
        return MathX.Asin(((IReadable<float>)N).ReadValue(context));
    }
}
