/*
 * Returns the inverse of the quaternion read from slot 0, using its Inverted property.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("Inverse Rotation", false)]
[NodeCategory("Math/Rotation")]
[NodeOverload("Core.Math.Rotation.InverseRotation")]
public class InverseRotation_floatQ : ValueFunctionNode<ExecutionContext, floatQ>
{
    public ValueArgument<floatQ> Q;
    /// <summary>
    /// Identity is the default tied by name to Q, and since identity is its own inverse, that
    /// default yields identity.
    /// </summary>
    public static floatQ QDefault => floatQ.Identity;
    protected override floatQ Compute(ExecutionContext context)
    {
        return 0.ReadValue<floatQ>(context).Inverted;
    }
}
