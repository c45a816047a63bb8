/*
 * A graph node that returns MathX's ease-out quartic value for a double Time input.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-Out Quartic")]
[NodeOverload("Core.Math.Easing.OutQuartic")]
public class EaseOutQuarticDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;
    /// <summary>
    /// Time is read by index 0 on each evaluation; the three trailing MathX arguments are fixed and
    /// cannot be set from the graph.
    /// </summary>
    protected override double Compute(ExecutionContext context) => MathX.EaseOutQuarticDouble(0.ReadValue<double>(context), 0, 1, 1);
}
