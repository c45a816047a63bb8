/*
 * Wraps MathX.Atan as a float node: each evaluation reads N from the context and returns its
 * arctangent in a single call.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Tan<sup>-1")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan")]
public class Atan_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        // This takes one ratio, so unlike Atan2 it cannot tell opposite quadrants apart.
        return MathX.Atan(((IReadable<float>)N).ReadValue(context));
    }
}
