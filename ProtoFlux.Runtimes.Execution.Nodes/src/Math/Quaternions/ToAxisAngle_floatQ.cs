/*
 * Splits a quaternion into an axis and an angle: it reads Q, runs MathX.DecomposeAxisAngle, and
 * writes the two results to its Axis and Angle outputs in the given context. The outputs are
 * created in the constructor and bound to this node.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("To Axis Angle", false)]
[NodeCategory("Math/Rotation")]
[NodeOverload("Core.Math.Rotation.ToAxisAngle")]
public class ToAxisAngle_floatQ : VoidNode<ExecutionContext>
{
    public ValueArgument<floatQ> Q;
    public readonly ValueOutput<float3> Axis;
    public readonly ValueOutput<float> Angle;
    public static floatQ QDefault => floatQ.Identity;
    protected override void ComputeOutputs(ExecutionContext context)
    {
        floatQ value = 0.ReadValue<floatQ>(context);
        MathX.DecomposeAxisAngle(in value, out var axis, out var angle);
        // Both outputs are written on every run, axis first, then angle.
        Axis.Write(axis, context);
        Angle.Write(angle, context);
    }

    public ToAxisAngle_floatQ()
    {
        // Readonly outputs can only be assigned here, and ComputeOutputs needs them to exist
        // before it writes.
        Axis = new ValueOutput<float3>(this);
        Angle = new ValueOutput<float>(this);
    }
}
