/*
 * Wraps MathX.Sign for int input N, reading it from the execution context and returning the int
 * sign that MathX.Sign gives.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Sign")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Sign")]
public class Sign_Int : ValueFunctionNode<ExecutionContext, int>
{
    public ValueArgument<int> N;

    protected override int Compute(ExecutionContext context)
    {
        return MathX.Sign(((IReadable<int>)N).ReadValue(context));
    }
}
