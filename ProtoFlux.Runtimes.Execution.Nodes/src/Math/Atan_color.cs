/*
 * Returns the inverse tangent of color input N, computed by MathX.Atan on the color's float4 form.
 */
using System;
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Tan<sup>-1", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class Atan_Color : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<color> N;

    protected override color Compute(ExecutionContext context)
    {
        color val = N.ReadValue(context);
        // The color is converted to float4 so MathX can work on it, and the float4 result converts
        // back to color on return.
        float4 val2 = val;
        float4 val3 = MathX.Atan(in val2);
        return val3;
    }
}
