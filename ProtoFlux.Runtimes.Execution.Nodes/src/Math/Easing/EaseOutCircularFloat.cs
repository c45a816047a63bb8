/*
 * A float graph node returning MathX's ease-out circular value for Time, under the same overload
 * key as the double variant.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-Out Circular")]
[NodeOverload("Core.Math.Easing.OutCircular")]
public class EaseOutCircularFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;
    /// <summary>
    /// Index 0 reads Time; the trailing MathX arguments are fixed constants, not node inputs.
    /// </summary>
    protected override float Compute(ExecutionContext context) => MathX.EaseOutCircularFloat(0.ReadValue<float>(context), 0, 1, 1);
}
