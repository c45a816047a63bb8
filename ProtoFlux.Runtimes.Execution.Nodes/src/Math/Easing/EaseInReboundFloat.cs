/*
 * A float graph node that eases Time through MathX's ease-in rebound function, with a
 * ReboundAmplitude input that defaults to 1.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In Rebound")]
[NodeOverload("Core.Math.Easing.InRebound")]
public class EaseInReboundFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;

    [DefaultValue(1f)]
    public ValueArgument<float> ReboundAmplitude;
    /// <summary>
    /// Indices 0 and 1 follow the field order Time, ReboundAmplitude; the three arguments between
    /// them never change.
    /// </summary>
    protected override float Compute(ExecutionContext context) => MathX.EaseInReboundFloat(0.ReadValue<float>(context), 0, 1, 1, 1.ReadValue<float>(context));
}
