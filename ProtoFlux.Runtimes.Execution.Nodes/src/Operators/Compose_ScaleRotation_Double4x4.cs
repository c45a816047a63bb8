/*
 * Node that builds a double4x4 from a scale and a rotation without a position: it evaluates Scale
 * before Rotation and passes both to double4x4.ScaleRotation.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.ComposeScaleRotation")]
public class Compose_ScaleRotation_Double4x4 : ValueFunctionNode<ExecutionContext, double4x4>
{
	public ValueArgument<double3> Scale;

	public ValueArgument<doubleQ> Rotation;

	/// <summary>
	/// The defaults are neutral: One leaves each axis unscaled and Identity applies no rotation.
	/// </summary>
	public static double3 ScaleDefault => double3.One;

	public static doubleQ RotationDefault => doubleQ.Identity;

	protected override double4x4 Compute(ExecutionContext context) {
		double3 scale = Scale.Evaluate(context);
		doubleQ rot = Rotation.Evaluate(context);
		return double4x4.ScaleRotation(in scale, in rot);
	}
}
