/*
 * Tests a ray against a sphere with MathX.RaySphereIntersection, which returns a nullable point.
 * The node splits that result into two outputs: the hit point and a flag that says whether there
 * was a hit.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry3D;

[NodeCategory("Math/Geometry 3D")]
public class RaySphereIntersection : VoidNode<ExecutionContext>
{
	public ValueArgument<float3> Center;

	public ValueArgument<float> Radius;

	public ValueArgument<float3> RayOrigin;

	public ValueArgument<float3> RayDirection;

	public readonly ValueOutput<float3> Point;

	public readonly ValueOutput<bool> IsIntersecting;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		float3 rayOrigin = RayOrigin.ReadValue(context);
		float3 rayDirection = RayDirection.ReadValue(context);
		float3 sphereCenter = Center.ReadValue(context);
		float sphereRadius = Radius.ReadValue(context);
		float3? num = MathX.RaySphereIntersection(ref sphereCenter, sphereRadius, ref rayOrigin, ref rayDirection);
		// With no hit, Point is written as zero, which is also a possible real hit position, so
		// consumers should check IsIntersecting before using Point.
		if (num.HasValue)
		{
			Point.Write(num.Value, context);
			IsIntersecting.Write(value: true, context);
		}
		else
		{
			Point.Write(float3.Zero, context);
			IsIntersecting.Write(value: false, context);
		}
	}
}
