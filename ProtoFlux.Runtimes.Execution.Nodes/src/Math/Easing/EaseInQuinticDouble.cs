/*
 * A graph node that passes a double Time input through MathX's ease-in quintic function and
 * outputs the result.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In Quintic")]
[NodeOverload("Core.Math.Easing.InQuintic")]
public class EaseInQuinticDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;
    /// <summary>
    /// Only Time is taken from the context; the three following MathX arguments stay fixed at 0, 1
    /// and 1.
    /// </summary>
    protected override double Compute(ExecutionContext context) => MathX.EaseInQuinticDouble(0.ReadValue<double>(context), 0, 1, 1);
}
