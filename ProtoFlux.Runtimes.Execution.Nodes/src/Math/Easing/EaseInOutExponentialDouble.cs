/*
 * A graph node that maps a double Time input through MathX's ease-in/out exponential function and
 * returns the result.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In/Out Exponential")]
[NodeOverload("Core.Math.Easing.InOutExponential")]
public class EaseInOutExponentialDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;
    /// <summary>
    /// Only Time is read from the context; the following three MathX arguments are constants and
    /// cannot be set from the graph.
    /// </summary>
    protected override double Compute(ExecutionContext context) => MathX.EaseInOutExponentialDouble(0.ReadValue<double>(context), 0, 1, 1);
}
