/*
 * Builds a float4x4 scale matrix from a per-axis float3 scale via float4x4.Scale.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.ComposeScale")]
public class Compose_ScaleFloat4x4 : ValueFunctionNode<ExecutionContext, float4x4>
{
	public ValueArgument<float3> Scale;

	public static float3 ScaleDefault => float3.One;

	protected override float4x4 Compute(ExecutionContext context)
	{
		// Scale is evaluated with float3.One as fallback, meaning unit scale on every axis.
		var scale = Scale.Evaluate(context, ScaleDefault);
		return float4x4.Scale(in scale);
	}
}
