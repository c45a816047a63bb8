/*
 * A graph node that returns MathX's ease-in exponential value for a double Time input, read fresh
 * on each evaluation.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In Exponential")]
[NodeOverload("Core.Math.Easing.InExponential")]
public class EaseInExponentialDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;
    /// <summary>
    /// Time is the only value taken from the context; the three following MathX arguments are fixed
    /// at 0, 1 and 1.
    /// </summary>
    protected override double Compute(ExecutionContext context) => MathX.EaseInExponentialDouble(0.ReadValue<double>(context), 0, 1, 1);
}
