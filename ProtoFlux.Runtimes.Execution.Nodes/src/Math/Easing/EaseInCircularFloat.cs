/*
 * A float graph node that returns MathX's ease-in circular value for its Time input, under the
 * same overload key as the double variant.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-In Circular")]
[NodeOverload("Core.Math.Easing.InCircular")]
public class EaseInCircularFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;
    /// <summary>
    /// Input index 0 is Time; the trailing arguments 0, 1 and 1 are fixed and cannot be changed
    /// from the graph.
    /// </summary>
    protected override float Compute(ExecutionContext context) => MathX.EaseInCircularFloat(0.ReadValue<float>(context), 0, 1, 1);
}
