/*
 * Passes the int inputs N and Length to MathX.PingPongSafe and returns its int result, with no
 * bounds handling in this node.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Ping Pong")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Int : ValueFunctionNode<ExecutionContext, int>
{
    public ValueArgument<int> N;

    public ValueArgument<int> Length;

    protected override int Compute(ExecutionContext context)
    {
        // N goes in as the first argument and Length as the second, the same order the fields are
        // declared in.
        return MathX.PingPongSafe(((IReadable<int>)N).ReadValue(context), ((IReadable<int>)Length).ReadValue(context));
    }
}
