/*
 * A graph node that passes a double Time input through MathX's ease-in/out quartic function and
 * outputs the eased value.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In/Out Quartic")]
[NodeOverload("Core.Math.Easing.InOutQuartic")]
public class EaseInOutQuarticDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;
    /// <summary>
    /// Time is the only context value, read by index 0; the trailing three MathX arguments never
    /// change between evaluations.
    /// </summary>
    protected override double Compute(ExecutionContext context) => MathX.EaseInOutQuarticDouble(0.ReadValue<double>(context), 0, 1, 1);
}
