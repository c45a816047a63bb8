/*
 * A float graph node returning MathX's ease-in/out quartic value for Time, under the same overload
 * key as the double node.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In/Out Quartic")]
[NodeOverload("Core.Math.Easing.InOutQuartic")]
public class EaseInOutQuarticFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;
    /// <summary>
    /// Index 0 reads Time; the other MathX arguments are constants and are not exposed as inputs.
    /// </summary>
    protected override float Compute(ExecutionContext context) => MathX.EaseInOutQuarticFloat(0.ReadValue<float>(context), 0, 1, 1);
}
