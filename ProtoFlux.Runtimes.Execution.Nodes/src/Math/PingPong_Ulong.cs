/*
 * Passes the ulong inputs N and Length to MathX.PingPongSafe and returns its ulong result, with no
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
public class PingPong_Ulong : ValueFunctionNode<ExecutionContext, ulong>
{
    public ValueArgument<ulong> N;

    public ValueArgument<ulong> Length;

    protected override ulong Compute(ExecutionContext context)
    {
        // N is the first argument and Length the second; a zero Length reaches PingPongSafe
        // without change.
        return MathX.PingPongSafe(((IReadable<ulong>)N).ReadValue(context), ((IReadable<ulong>)Length).ReadValue(context));
    }
}
