/*
 * Wraps MathX.Clamp01 as a float node: Compute reads N from the execution context and returns the
 * value that MathX.Clamp01 bounds to the 0–1 range.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Clamp01")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Clamp01")]
public class Clamp01_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        return MathX.Clamp01(((IReadable<float>)N).ReadValue(context));
    }
}
