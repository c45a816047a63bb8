/*
 * Maps a UV coordinate to a 3D point on a sphere of the given radius through
 * MathX.PointOnUVSphere.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry3D;

[NodeCategory("Math/Geometry 3D")]
public class PointOnUVSphere : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float2> UV;

	/// <summary>
	/// When nothing is connected, the radius is 0.5.
	/// </summary>
	[DefaultValue(0.5f)]
	public ValueArgument<float> Radius;

	protected override float3 Compute(ExecutionContext context)
	{
		float2 uv = UV.ReadValue(context);
		return MathX.PointOnUVSphere(ref uv, Radius.ReadValue(context));
	}
}
