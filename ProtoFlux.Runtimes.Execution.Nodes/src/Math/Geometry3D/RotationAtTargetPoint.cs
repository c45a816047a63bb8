/*
 * Computes a rotation from the pivot, point, direction and target point inputs by passing them to
 * MathX.ComputeRotationAtTargetPoint and returning its result.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry3D;

[NodeCategory("Math/Geometry 3D")]
public class RotationAtTargetPoint : ValueFunctionNode<ExecutionContext, floatQ>
{
	public ValueArgument<float3> Pivot;

	public ValueArgument<float3> Point;

	public ValueArgument<float3> Direction;

	public ValueArgument<float3> TargetPoint;

	protected override floatQ Compute(ExecutionContext context)
	{
		float3 pivot = Pivot.ReadValue(context);
		float3 point = Point.ReadValue(context);
		float3 direction = Direction.ReadValue(context);
		float3 targetPoint = TargetPoint.ReadValue(context);
		// Direction is passed by value, while the other three inputs go by ref.
		return MathX.ComputeRotationAtTargetPoint(ref pivot, ref point, direction, ref targetPoint);
	}
}
