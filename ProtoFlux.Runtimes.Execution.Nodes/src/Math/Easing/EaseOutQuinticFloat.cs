/*
 * A float graph node that outputs MathX's ease-out quintic value for Time, sharing its overload
 * key with the double node.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-Out Quintic")]
[NodeOverload("Core.Math.Easing.OutQuintic")]
public class EaseOutQuinticFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;
    /// <summary>
    /// Index 0 reads Time; the trailing MathX arguments are fixed constants rather than inputs.
    /// </summary>
    protected override float Compute(ExecutionContext context) => MathX.EaseOutQuinticFloat(0.ReadValue<float>(context), 0, 1, 1);
}
