/*
 * A float graph node that outputs MathX's ease-in/out quintic value for Time, sharing its overload
 * key with the double variant.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In/Out Quintic")]
[NodeOverload("Core.Math.Easing.InOutQuintic")]
public class EaseInOutQuinticFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;
    /// <summary>
    /// Index 0 reads Time; the remaining MathX arguments are constants rather than node inputs.
    /// </summary>
    protected override float Compute(ExecutionContext context) => MathX.EaseInOutQuinticFloat(0.ReadValue<float>(context), 0, 1, 1);
}
