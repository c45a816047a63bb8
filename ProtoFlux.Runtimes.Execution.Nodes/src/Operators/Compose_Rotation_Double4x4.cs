/*
 * Node that turns a doubleQ rotation into a double4x4 through double4x4.Rotation. RotationDefault
 * is doubleQ.Identity, the neutral rotation.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.ComposeRotation")]
public class Compose_Rotation_Double4x4 : ValueFunctionNode<ExecutionContext, double4x4>
{
	public ValueArgument<doubleQ> Rotation;

	public static doubleQ RotationDefault => doubleQ.Identity;

	protected override double4x4 Compute(ExecutionContext context) {
		doubleQ in_rotation = Rotation.Evaluate(context);
		return double4x4.Rotation(in in_rotation);
	}
}
