/*
 * A float graph node that returns MathX's ease-out exponential value for Time, sharing its
 * overload key with the double node.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-Out Exponential")]
[NodeOverload("Core.Math.Easing.OutExponential")]
public class EaseOutExponentialFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;
    /// <summary>
    /// Index 0 reads Time; the remaining MathX arguments are constants rather than node inputs.
    /// </summary>
    protected override float Compute(ExecutionContext context) => MathX.EaseOutExponentialFloat(0.ReadValue<float>(context), 0, 1, 1);
}
