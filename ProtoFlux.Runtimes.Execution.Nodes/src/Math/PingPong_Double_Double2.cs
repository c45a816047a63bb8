/*
 * Mixed ping-pong overload that takes a scalar double N with a double2 Length. MathX.PingPongSafe
 * receives both values and returns a double2 from this node.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Double_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double> N;
    public ValueArgument<double2> Length;
    protected override double2 Compute(ExecutionContext context) => MathX.PingPongSafe(context.ReadValue(N), context.ReadValue(Length));
}
