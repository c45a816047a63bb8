/*
 * A graph node that passes a double Time input through MathX's ease-in cubic function and outputs
 * the result.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In Cubic")]
[NodeOverload("Core.Math.Easing.InCubic")]
public class EaseInCubicDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;
    /// <summary>
    /// Time is read by index 0 from the context, and the other MathX arguments are fixed constants,
    /// not node inputs.
    /// </summary>
    protected override double Compute(ExecutionContext context) => MathX.EaseInCubicDouble(0.ReadValue<double>(context), 0, 1, 1);
}
