/*
 * A graph node that takes a double Time input and returns MathX's ease-in circular value for it.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In Circular")]
[NodeOverload("Core.Math.Easing.InCircular")]
public class EaseInCircularDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;
    /// <summary>
    /// Time is read from the context on each evaluation; the other three MathX arguments are
    /// constants, so Time is the node's only input.
    /// </summary>
    protected override double Compute(ExecutionContext context) => MathX.EaseInCircularDouble(0.ReadValue<double>(context), 0, 1, 1);
}
