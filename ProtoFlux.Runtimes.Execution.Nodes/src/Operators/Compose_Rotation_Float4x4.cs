/*
 * Turns a floatQ rotation into a float4x4 rotation matrix through float4x4.Rotation.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.ComposeRotation")]
public class Compose_Rotation_Float4x4 : ValueFunctionNode<ExecutionContext, float4x4>
{
	public ValueArgument<floatQ> Rotation;

	public static floatQ RotationDefault => floatQ.Identity;

	protected override float4x4 Compute(ExecutionContext context)
	{
		// Rotation is evaluated with floatQ.Identity, the no-rotation quaternion, as its fallback.
		var rotation = Rotation.Evaluate(context, RotationDefault);
		return float4x4.Rotation(in rotation);
	}
}
