/*
 * Returns MathX.Sign of color N's float4 form, after first passing that value through
 * MathX.FilterNaN.
 */
using System;
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Sign", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Sign")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class Sign_Color : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<color> N;

    protected override color Compute(ExecutionContext context)
    {
        color val = N.ReadValue(context);
        float4 val2 = val;
        // FilterNaN receives default(float4) as its second argument, and Sign is applied to its
        // output rather than to the raw input.
        float4 filtered = MathX.FilterNaN(val2, default(float4));
        float4 val3 = MathX.Sign(in filtered);
        return val3;
    }
}
