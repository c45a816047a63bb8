using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Physics;

/// <summary>
/// Declares inputs only; there is no Compute override in this class.
/// </summary>
[NodeCategory("Math/Physics")]
public class TrajectoryPosition : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> InitialVelocity;

	public ValueArgument<float3> Gravity;

	public ValueArgument<float> Drag;

	public ValueArgument<float> Time;
}
/// <summary>
/// Declares torque, drag and time inputs with a rotation result, and has no Compute override.
/// </summary>
[NodeCategory("Math/Physics")]
public class TorqueEstimate : ValueFunctionNode<ExecutionContext, floatQ>
{
	public ValueArgument<float3> InitialTorque;

	public ValueArgument<float> Drag;

	public ValueArgument<float> Time;
}
