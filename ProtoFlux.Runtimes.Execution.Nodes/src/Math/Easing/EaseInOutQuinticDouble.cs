/*
 * A graph node that returns MathX's ease-in/out quintic value for a double Time input, read on
 * each evaluation.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In/Out Quintic")]
[NodeOverload("Core.Math.Easing.InOutQuintic")]
public class EaseInOutQuinticDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;
    /// <summary>
    /// Only Time comes from the context; the three following MathX arguments stay fixed at 0, 1 and
    /// 1.
    /// </summary>
    protected override double Compute(ExecutionContext context) => MathX.EaseInOutQuinticDouble(0.ReadValue<double>(context), 0, 1, 1);
}
