/*
 * Ping-pong node for the double2 inputs N and Length. Compute forwards them to MathX.PingPongSafe,
 * not a plain PingPong method, and returns the resulting double2.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Ping Pong", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    public ValueArgument<double2> Length;
    protected override double2 Compute(ExecutionContext context) => MathX.PingPongSafe(context.ReadValue(N), context.ReadValue(Length));
}
