/*
 * Node that builds a double4x4 from a position, a rotation and a scale: it evaluates the three
 * inputs in that order and passes them to double4x4.Transform.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Marix.ComposeTRS")]
public class ComposeTRS_Double4x4 : ValueFunctionNode<ExecutionContext, double4x4>
{
	public ValueArgument<double3> Position;

	public ValueArgument<doubleQ> Rotation;

	public ValueArgument<double3> Scale;

	/// <summary>
	/// The defaults are the neutral values, One for scale and Identity for rotation. With both of
	/// them, only Position shapes the result.
	/// </summary>
	public static double3 ScaleDefault => double3.One;

	public static doubleQ RotationDefault => doubleQ.Identity;

	protected override double4x4 Compute(ExecutionContext context) {
		double3 pos = Position.Evaluate(context);
		doubleQ rot = Rotation.Evaluate(context);
		double3 scale = Scale.Evaluate(context);
		return double4x4.Transform(in pos, in rot, in scale);
	}
}
