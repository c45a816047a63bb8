/*
 * Turns a quaternion into a vector of Euler angles by reading the one quaternion argument and
 * returning its EulerAngles property.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("Euler Angles", false)]
[NodeCategory("Math/Rotation")]
[NodeOverload("Core.Math.Rotation.EulerAngles")]
public class EulerAngles_floatQ : ValueFunctionNode<ExecutionContext, float3>
{
    public ValueArgument<floatQ> Q;
    /// <summary>
    /// Identity, named after the Q argument, as its default.
    /// </summary>
    public static floatQ QDefault => floatQ.Identity;
    protected override float3 Compute(ExecutionContext context)
    {
        return 0.ReadValue<floatQ>(context).EulerAngles;
    }
}
