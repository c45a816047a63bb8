/*
 * Wraps MathX.Tan as a float node: Compute reads the angle N from the execution context and
 * returns its tangent.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Tan")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Tan")]
public class Tan_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        // Near odd multiples of π/2 the tangent grows without bound, and the node returns whatever
        // MathX.Tan gives there.
        return MathX.Tan(((IReadable<float>)N).ReadValue(context));
    }
}
