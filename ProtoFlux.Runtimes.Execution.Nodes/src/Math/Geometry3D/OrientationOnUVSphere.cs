/*
 * Maps a UV coordinate to an orientation on a UV sphere by calling MathX.OrientationOnUVSphere;
 * the local exists only so the UV can be passed by ref.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry3D;

[NodeCategory("Math/Geometry 3D")]
public class OrientationOnUVSphere : ValueFunctionNode<ExecutionContext, floatQ>
{
	public ValueArgument<float2> UV;

	protected override floatQ Compute(ExecutionContext context)
	{
		float2 uv = UV.ReadValue(context);
		return MathX.OrientationOnUVSphere(ref uv);
	}
}
