/*
 * A graph node that returns MathX's ease-out circular value for a double Time input, read on each
 * evaluation.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-Out Circular")]
[NodeOverload("Core.Math.Easing.OutCircular")]
public class EaseOutCircularDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;
    /// <summary>
    /// Only Time comes from the context; the remaining three MathX arguments are constants that
    /// cannot be set from the graph.
    /// </summary>
    protected override double Compute(ExecutionContext context) => MathX.EaseOutCircularDouble(0.ReadValue<double>(context), 0, 1, 1);
}
