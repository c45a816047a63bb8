/*
 * Computes a triangle's normal from three corner points using MathX.TryComputeTriangleNormal, and
 * reports whether that call succeeded.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry3D;

[NodeCategory("Math/Geometry 3D")]
public class TriangleNormal : VoidNode<ExecutionContext>
{
	public ValueArgument<float3> Point0;

	public ValueArgument<float3> Point1;

	public ValueArgument<float3> Point2;

	public readonly ValueOutput<float3> Normal;

	public readonly ValueOutput<bool> IsValid;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		float3 normal;
		float3 p = Point0.ReadValue(context);
		float3 p2 = Point1.ReadValue(context);
		float3 p3 = Point2.ReadValue(context);
		bool write = MathX.TryComputeTriangleNormal(ref p, ref p2, ref p3, out normal);
		IsValid.Write(write, context);
		// When the call reports failure, the normal output is forced to zero instead of the out
		// value, so IsValid should be checked first.
		Normal.Write(write ? normal : float3.Zero, context);
	}
}
