/*
 * Wraps MathX.Cos as a float node: Compute reads the angle N from the execution context and
 * returns its cosine.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Cos")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Cos")]
public class Cos_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        // N reaches MathX.Cos as it is, with no unit conversion in this node.
        return MathX.Cos(((IReadable<float>)N).ReadValue(context));
    }
}
