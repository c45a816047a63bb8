/*
 * Returns Atan2 of a float Y and a color X by passing the scalar Y and X's float4 form to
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
public class Atan2_Float_Color : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<float> Y;

    public ValueArgument<color> X;

    protected override color Compute(ExecutionContext context)
    {
        float num = Y.ReadValue(context);
        color val = X.ReadValue(context);
        float4 val2 = val;
        // The argument order matches the other Atan2 nodes: Y first, then X.
        float4 val3 = MathX.Atan2(num, in val2);
        return val3;
    }
}
