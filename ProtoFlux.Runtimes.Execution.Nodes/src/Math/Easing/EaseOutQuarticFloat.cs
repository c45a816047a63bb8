/*
 * A float graph node returning MathX's ease-out quartic value for Time, under the same overload
 * key as the double variant.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-Out Quartic")]
[NodeOverload("Core.Math.Easing.OutQuartic")]
public class EaseOutQuarticFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;
    /// <summary>
    /// Index 0 reads Time; the other MathX arguments are constants, not node inputs.
    /// </summary>
    protected override float Compute(ExecutionContext context) => MathX.EaseOutQuarticFloat(0.ReadValue<float>(context), 0, 1, 1);
}
