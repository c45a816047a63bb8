/*
 * A float graph node returning MathX's ease-in exponential value for Time, sharing its overload
 * key with the double variant.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In Exponential")]
[NodeOverload("Core.Math.Easing.InExponential")]
public class EaseInExponentialFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;
    /// <summary>
    /// Index 0 reads Time; the other MathX arguments are constants and are not exposed as inputs.
    /// </summary>
    protected override float Compute(ExecutionContext context) => MathX.EaseInExponentialFloat(0.ReadValue<float>(context), 0, 1, 1);
}
