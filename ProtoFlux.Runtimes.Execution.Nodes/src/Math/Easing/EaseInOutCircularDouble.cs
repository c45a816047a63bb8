/*
 * A graph node that runs a double Time input through MathX's ease-in/out circular function and
 * returns the eased value.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In/Out Circular")]
[NodeOverload("Core.Math.Easing.InOutCircular")]
public class EaseInOutCircularDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;
    /// <summary>
    /// Only Time comes from the context, read by index 0; the remaining three MathX arguments stay
    /// constant on every call.
    /// </summary>
    protected override double Compute(ExecutionContext context) => MathX.EaseInOutCircularDouble(0.ReadValue<double>(context), 0, 1, 1);
}
