/*
 * Passes the long inputs N and Length to MathX.PingPongSafe and returns its long result, with no
 * checks of its own.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Ping Pong")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Long : ValueFunctionNode<ExecutionContext, long>
{
    public ValueArgument<long> N;

    public ValueArgument<long> Length;

    protected override long Compute(ExecutionContext context)
    {
        // N is the first argument and Length the second; a zero or negative Length is passed on
        // without change.
        return MathX.PingPongSafe(((IReadable<long>)N).ReadValue(context), ((IReadable<long>)Length).ReadValue(context));
    }
}
