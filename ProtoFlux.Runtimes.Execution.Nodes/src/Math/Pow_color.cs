/*
 * Raises color N to color Power by passing both float4 forms to MathX.Pow and converting the
 * result back to color.
 */
using System;
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("n<sup>y", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Pow")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class Pow_Color : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<color> N;

    public ValueArgument<color> Power;

    protected override color Compute(ExecutionContext context)
    {
        color val = N.ReadValue(context);
        float4 val2 = val;
        color val3 = Power.ReadValue(context);
        float4 val4 = val3;
        // N is the base and Power the exponent, so the argument order matters.
        float4 val5 = MathX.Pow(in val2, in val4);
        return val5;
    }
}
