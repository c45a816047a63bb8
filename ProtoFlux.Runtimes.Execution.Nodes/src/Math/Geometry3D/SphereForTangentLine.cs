/*
 * Takes a line through LinePoint along LineDirection and a sphere center, and calls
 * MathX.FindSphereForTangent. The tangent point and radius that call reports become the node's two
 * outputs.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry3D;

[NodeCategory("Math/Geometry 3D")]
public class SphereForTangentLine : VoidNode<ExecutionContext>
{
	public ValueArgument<float3> LinePoint;

	public ValueArgument<float3> LineDirection;

	public ValueArgument<float3> SphereCenter;

	public readonly ValueOutput<float3> TangentPoint;

	public readonly ValueOutput<float> Radius;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		float3 tangentPoint;
		float radius;
		float3 referencePoint = LinePoint.ReadValue(context);
		float3 lineDirection = LineDirection.ReadValue(context);
		float3 sphereCenter = SphereCenter.ReadValue(context);
		// Both outputs come from this single call, so each evaluation writes a matching tangent
		// point and radius.
		MathX.FindSphereForTangent(ref referencePoint, ref lineDirection, sphereCenter, out tangentPoint, out radius);
		TangentPoint.Write(tangentPoint, context);
		Radius.Write(radius, context);
	}
}
