/*
 * Combines a per-axis scale and a rotation into one float4x4 by evaluating both inputs and passing
 * them to float4x4.ScaleRotation.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.ComposeScaleRotation")]
public class Compose_ScaleRotation_Float4x4 : ValueFunctionNode<ExecutionContext, float4x4>
{
	public ValueArgument<float3> Scale;
	public ValueArgument<floatQ> Rotation;

	public static float3 ScaleDefault => float3.One;
    public static floatQ RotationDefault => floatQ.Identity;

	protected override float4x4 Compute(ExecutionContext context)
	{
		// Scale falls back to float3.One and Rotation to floatQ.Identity; they are evaluated in
		// that order before the matrix is built.
		var scale = Scale.Evaluate(context, ScaleDefault);
		var rotation = Rotation.Evaluate(context, RotationDefault);
		return float4x4.ScaleRotation(in scale, in rotation);
	}
}
