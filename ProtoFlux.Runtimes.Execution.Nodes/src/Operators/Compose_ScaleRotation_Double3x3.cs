/*
 * Combines a per-axis scale and a rotation into one double3x3 by evaluating both inputs and
 * passing them to double3x3.ScaleRotation.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.ComposeScaleRotation")]
public class Compose_ScaleRotation_Double3x3 : ValueFunctionNode<ExecutionContext, double3x3>
{
	public ValueArgument<double3> Scale;
	public ValueArgument<doubleQ> Rotation;

	public static double3 ScaleDefault => double3.One;
    public static doubleQ RotationDefault => doubleQ.Identity;

	protected override double3x3 Compute(ExecutionContext context)
	{
		// Scale falls back to double3.One and Rotation to doubleQ.Identity; they are evaluated in
		// that order before the matrix is built.
		var scale = Scale.Evaluate(context, ScaleDefault);
		var rotation = Rotation.Evaluate(context, RotationDefault);
		return double3x3.ScaleRotation(in scale, in rotation);
	}
}
