/*
 * Both nodes turn drag and elapsed time into a travel factor, the integral of exp(-drag·t).
 * TrajectoryPosition scales the start velocity by that factor and gravity by its own integral to
 * get a displacement. TorqueEstimate passes the factor to floatQ.DeltaRotation with the torque.
 * When drag·time is under 1e-4 in size, both use a short series so they never divide by a
 * near-zero drag.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Physics;

/// <summary>
/// Where a body thrown with a start velocity is after a time, under gravity and linear drag.
/// </summary>
[NodeCategory("Math/Physics")]
public class TrajectoryPosition : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> InitialVelocity;

	public ValueArgument<float3> Gravity;

	public ValueArgument<float> Drag;

	public ValueArgument<float> Time;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 velocity = InitialVelocity.ReadValue(context);
		float3 gravity = Gravity.ReadValue(context);
		double drag = Drag.ReadValue(context);
		double time = Time.ReadValue(context);
		double x = drag * time;
		double travel;
		double fall;
		// With zero drag this gives travel = time and fall = time²/2, plain ballistic motion: time
		// 2 and drag 0 give travel 2 and fall 2.
		if (System.Math.Abs(x) < 1e-4)
		{
			travel = time * (1.0 - x / 2.0);
			fall = time * time * (0.5 - x / 6.0);
		}
		else
		{
			double decay = MathX.Exp(-x);
			travel = (1.0 - decay) / drag;
			fall = (x - 1.0 + decay) / (drag * drag);
		}
		return velocity * (float)travel + gravity * (float)fall;
	}
}
/// <summary>
/// The rotation a torque produces over a time, slowed by drag.
/// </summary>
[NodeCategory("Math/Physics")]
public class TorqueEstimate : ValueFunctionNode<ExecutionContext, floatQ>
{
	public ValueArgument<float3> InitialTorque;

	public ValueArgument<float> Drag;

	public ValueArgument<float> Time;

	protected override floatQ Compute(ExecutionContext context)
	{
		double drag = Drag.ReadValue(context);
		double time = Time.ReadValue(context);
		double x = drag * time;
		double travel = System.Math.Abs(x) < 1e-4 ? time * (1.0 - x / 2.0) : (1.0 - MathX.Exp(-x)) / drag;
		return floatQ.DeltaRotation(InitialTorque.ReadValue(context), (float)travel);
	}
}
