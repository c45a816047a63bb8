/*
 * Builds one float3x3 from a float3 scale and a floatQ rotation through float3x3.ScaleRotation.
 * The declared defaults are float3.One and floatQ.Identity.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.ComposeScaleRotation")]
public class Compose_ScaleRotation_Float3x3 : ValueFunctionNode<ExecutionContext, float3x3>
{
	public ValueArgument<float3> Scale;

	public ValueArgument<floatQ> Rotation;

	public static float3 ScaleDefault => float3.One;

	public static floatQ RotationDefault => floatQ.Identity;

	protected override float3x3 Compute(ExecutionContext context)
	{
		// Scale is read at position 0 and Rotation at position 1, the same order in which
		// ScaleRotation takes them.
		return float3x3.ScaleRotation(ExecutionContextExtensions.ReadValue<float3>(0, context), ExecutionContextExtensions.ReadValue<floatQ>(1, context));
	}
}
