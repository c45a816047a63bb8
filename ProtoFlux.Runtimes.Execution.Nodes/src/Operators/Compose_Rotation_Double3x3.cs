/*
 * Turns a doubleQ rotation into the matching 3x3 rotation matrix through double3x3.Rotation.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.ComposeRotation")]
public class Compose_Rotation_Double3x3 : ValueFunctionNode<ExecutionContext, double3x3>
{
	public ValueArgument<doubleQ> Rotation;

	public static doubleQ RotationDefault => doubleQ.Identity;

	protected override double3x3 Compute(ExecutionContext context)
	{
		// Rotation is evaluated with doubleQ.Identity, the no-rotation quaternion, as its
		// fallback.
		var rotation = Rotation.Evaluate(context, RotationDefault);
		return double3x3.Rotation(in rotation);
	}
}
