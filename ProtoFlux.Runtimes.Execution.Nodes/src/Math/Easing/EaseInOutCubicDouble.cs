/*
 * A graph node that outputs MathX's ease-in/out cubic value for a double Time input.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In/Out Cubic")]
[NodeOverload("Core.Math.Easing.InOutCubic")]
public class EaseInOutCubicDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;
    /// <summary>
    /// Time is read by index 0 on each evaluation; the other three MathX arguments are fixed at 0,
    /// 1 and 1.
    /// </summary>
    protected override double Compute(ExecutionContext context) => MathX.EaseInOutCubicDouble(0.ReadValue<double>(context), 0, 1, 1);
}
