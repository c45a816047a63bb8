/*
 * Wraps MathX.Exp as a float node that reads N from the execution context and returns e raised to
 * N.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("e<sup>n")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Exp")]
public class Exp_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        // Large N can pass the float range, and the node returns whatever MathX.Exp gives for it.
        return MathX.Exp(((IReadable<float>)N).ReadValue(context));
    }
}
