/*
 * Returns where a ray meets a plane. The ray is given by its origin and direction, and the plane
 * by a point on it and its normal; all four go to MathX.RayPlaneIntersection.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry3D;

[NodeCategory("Math/Geometry 3D")]
public class RayPlaneIntersection : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> RayOrigin;

	public ValueArgument<float3> RayDirection;

	public ValueArgument<float3> PlanePoint;

	public ValueArgument<float3> PlaneNormal;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 rayOrigin = RayOrigin.ReadValue(context);
		float3 rayVector = RayDirection.ReadValue(context);
		float3 planePoint = PlanePoint.ReadValue(context);
		float3 planeNormal = PlaneNormal.ReadValue(context);
		// The inputs are held in locals so they can be passed by ref.
		return MathX.RayPlaneIntersection(ref rayOrigin, ref rayVector, ref planePoint, ref planeNormal);
	}
}
