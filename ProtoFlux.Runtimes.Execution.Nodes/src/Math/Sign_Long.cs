/*
 * Wraps MathX.Sign for long input N and returns the long sign, so the result keeps the input's
 * type.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Sign")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Sign")]
public class Sign_Long : ValueFunctionNode<ExecutionContext, long>
{
    public ValueArgument<long> N;

    protected override long Compute(ExecutionContext context)
    {
        return MathX.Sign(((IReadable<long>)N).ReadValue(context));
    }
}
