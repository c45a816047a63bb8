/*
 * A graph node that passes a double Time input through MathX's ease-out cubic function and outputs
 * the eased value.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-Out Cubic")]
[NodeOverload("Core.Math.Easing.OutCubic")]
public class EaseOutCubicDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;
    /// <summary>
    /// Time is read by index 0; the other three MathX arguments stay fixed at 0, 1 and 1 on every
    /// call.
    /// </summary>
    protected override double Compute(ExecutionContext context) => MathX.EaseOutCubicDouble(0.ReadValue<double>(context), 0, 1, 1);
}
