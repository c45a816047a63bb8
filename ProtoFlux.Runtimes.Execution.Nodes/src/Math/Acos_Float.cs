/*
 * Wraps MathX.Acos as a float node: each Compute reads input N from the execution context and
 * returns its arccosine.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Cos<sup>-1")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Acos")]
public class Acos_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        // The input goes straight to MathX.Acos, so values outside -1 to 1 get no check in this
        // node.
        return MathX.Acos(((IReadable<float>)N).ReadValue(context));
    }
}
