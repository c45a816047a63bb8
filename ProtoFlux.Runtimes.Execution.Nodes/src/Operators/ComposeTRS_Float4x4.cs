/*
 * Builds a float4x4 transform from a position, rotation and scale by evaluating the three inputs
 * and handing them to float4x4.Transform.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Marix.ComposeTRS")]
public class ComposeTRS_Float4x4 : ValueFunctionNode<ExecutionContext, float4x4>
{
	public ValueArgument<float3> Position;
	public ValueArgument<floatQ> Rotation;
	public ValueArgument<float3> Scale;

	public static float3 ScaleDefault => float3.One;
    public static floatQ RotationDefault => floatQ.Identity;

	protected override float4x4 Compute(ExecutionContext context)
	{
		// Position is evaluated without a fallback value, while Rotation uses the identity
		// quaternion and Scale uses float3.One as theirs.
		var position = Position.Evaluate(context);
		var rotation = Rotation.Evaluate(context, RotationDefault);
		var scale = Scale.Evaluate(context, ScaleDefault);
		return float4x4.Transform(in position, in rotation, in scale);
	}
}
