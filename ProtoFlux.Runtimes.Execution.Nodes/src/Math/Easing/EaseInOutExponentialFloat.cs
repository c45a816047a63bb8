/*
 * A float graph node that returns MathX's ease-in/out exponential value for Time, sharing its
 * overload key with the double variant.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In/Out Exponential")]
[NodeOverload("Core.Math.Easing.InOutExponential")]
public class EaseInOutExponentialFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;
    /// <summary>
    /// Index 0 reads Time; the remaining MathX arguments are fixed constants rather than inputs.
    /// </summary>
    protected override float Compute(ExecutionContext context) => MathX.EaseInOutExponentialFloat(0.ReadValue<float>(context), 0, 1, 1);
}
