/*
 * Builds a float3x3 from a per-axis float3 through float3x3.Scale. The declared default for Scale
 * is float3.One, so each axis starts at 1.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.ComposeScale")]
public class Compose_ScaleFloat3x3 : ValueFunctionNode<ExecutionContext, float3x3>
{
	public ValueArgument<float3> Scale;

	public static float3 ScaleDefault => float3.One;

	protected override float3x3 Compute(ExecutionContext context)
	{
		return float3x3.Scale(ExecutionContextExtensions.ReadValue<float3>(0, context));
	}
}
