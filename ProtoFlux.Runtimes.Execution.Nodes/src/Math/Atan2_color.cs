/*
 * Returns Atan2 of two color inputs, Y and X, computed by MathX.Atan2 on their float4 forms and
 * converted back to color.
 */
using System;
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Atan2", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan2")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class Atan2_Color : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<color> Y;

    public ValueArgument<color> X;

    protected override color Compute(ExecutionContext context)
    {
        color val = Y.ReadValue(context);
        float4 val2 = val;
        color val3 = X.ReadValue(context);
        float4 val4 = val3;
        // Y is passed first and X second, so swapping the inputs changes the result.
        float4 val5 = MathX.Atan2(in val2, in val4);
        return val5;
    }
}
