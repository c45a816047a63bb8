/*
 * A float graph node that eases Time through MathX's ease-in elastic function, with Amplitude and
 * Period shaping the curve.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In Elastic")]
[NodeOverload("Core.Math.Easing.InElastic")]
public class EaseInElasticFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;

    [DefaultValue(1f)]
    public ValueArgument<float> Amplitude;

    [DefaultValue(0.3f)]
    public ValueArgument<float> Period;
    /// <summary>
    /// Inputs are read by position: indices 0, 1 and 2 follow the declaration order Time,
    /// Amplitude, Period, so reordering the fields changes which value each index reads. The three
    /// arguments between Time and Amplitude are constants.
    /// </summary>
    protected override float Compute(ExecutionContext context) => MathX.EaseInElasticFloat(0.ReadValue<float>(context), 0, 1, 1, 1.ReadValue<float>(context), 2.ReadValue<float>(context));
}
