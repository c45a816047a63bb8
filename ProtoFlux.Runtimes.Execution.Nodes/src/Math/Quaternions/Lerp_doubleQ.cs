/*
 * Blends two double-precision quaternions by a float factor: From and To come from slots 0 and 1,
 * the factor from slot 2, and MathX.Lerp produces the result.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("Lerp", false)]
[NodeCategory("Math/Rotation")]
[NodeOverload("Core.Math.Lerp")]
public class Lerp_doubleQ : ValueFunctionNode<ExecutionContext, doubleQ>
{
    public ValueArgument<doubleQ> From;
    public ValueArgument<doubleQ> To;
    public ValueArgument<float> Lerp;
    public static doubleQ FromDefault => doubleQ.Identity;
    public static doubleQ ToDefault => doubleQ.Identity;

    protected override doubleQ Compute(ExecutionContext context)
    {
        doubleQ value = 0.ReadValue<doubleQ>(context);
        doubleQ value2 = 1.ReadValue<doubleQ>(context);
        // The factor stays a float even though both rotations are double precision, and nothing in
        // this node clamps it.
        return MathX.Lerp(in value, in value2, 2.ReadValue<float>(context));
    }
}
