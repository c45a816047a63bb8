/*
 * Mixed ping-pong overload that takes a double2 N with a scalar double Length. Both values go to
 * MathX.PingPongSafe under the shared Core.Math.PingPong overload group.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Double2_Double : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    public ValueArgument<double> Length;
    protected override double2 Compute(ExecutionContext context) => MathX.PingPongSafe(context.ReadValue(N), context.ReadValue(Length));
}
