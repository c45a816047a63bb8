/*
 * Wraps MathX.Sin as a float node: Compute reads the angle N from the execution context and
 * returns its sine.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Sin")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Sin")]
public class Sin_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        // N reaches MathX.Sin as it is, with no unit conversion in this node.
        return MathX.Sin(((IReadable<float>)N).ReadValue(context));
    }
}
