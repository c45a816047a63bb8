/*
 * Raises color N to a single float Power with MathX.Pow on N's float4 form, then converts the
 * result back to color.
 */
using System;
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeOverload("Core.Math.Pow")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class Pow_Color_Float : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<color> N;

    public ValueArgument<float> Power;

    protected override color Compute(ExecutionContext context)
    {
        color val = N.ReadValue(context);
        float4 val2 = val;
        float num = Power.ReadValue(context);
        // This overload takes one scalar exponent alongside the float4 base.
        float4 val3 = MathX.Pow(in val2, num);
        return val3;
    }
}
