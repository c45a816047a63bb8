/*
 * Returns Atan2 of a color Y and a float X by passing Y's float4 form and the scalar X to
 * MathX.Atan2, then converting the result to color.
 */
using System;
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan2")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class Atan2_Color_Float : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<color> Y;

    public ValueArgument<float> X;

    protected override color Compute(ExecutionContext context)
    {
        color val = Y.ReadValue(context);
        float4 val2 = val;
        float num = X.ReadValue(context);
        // Y stays first and X second, the same order as the two-color variant.
        float4 val3 = MathX.Atan2(in val2, num);
        return val3;
    }
}
