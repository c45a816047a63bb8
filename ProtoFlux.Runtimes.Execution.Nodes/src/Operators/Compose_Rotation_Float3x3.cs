/*
 * Builds a float3x3 from a floatQ by passing the Rotation input to float3x3.Rotation. The declared
 * default for that input is floatQ.Identity.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.ComposeRotation")]
public class Compose_Rotation_Float3x3 : ValueFunctionNode<ExecutionContext, float3x3>
{
	public ValueArgument<floatQ> Rotation;

	public static floatQ RotationDefault => floatQ.Identity;

	protected override float3x3 Compute(ExecutionContext context)
	{
		return float3x3.Rotation(ExecutionContextExtensions.ReadValue<floatQ>(0, context));
	}
}
