/*
 * A float graph node that outputs MathX's ease-in quintic value for Time, sharing its overload key
 * with the double node.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In Quintic")]
[NodeOverload("Core.Math.Easing.InQuintic")]
public class EaseInQuinticFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;
    /// <summary>
    /// Index 0 reads Time; the other MathX arguments are constants rather than inputs.
    /// </summary>
    protected override float Compute(ExecutionContext context) => MathX.EaseInQuinticFloat(0.ReadValue<float>(context), 0, 1, 1);
}
