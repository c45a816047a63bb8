/*
 * Builds a double3x3 scale matrix from a per-axis double3 scale via double3x3.Scale.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.ComposeScale")]
public class Compose_ScaleDouble3x3 : ValueFunctionNode<ExecutionContext, double3x3>
{
	public ValueArgument<double3> Scale;

	public static double3 ScaleDefault => double3.One;

	protected override double3x3 Compute(ExecutionContext context)
	{
		// Scale is evaluated with double3.One as fallback, meaning unit scale on every axis.
		var scale = Scale.Evaluate(context, ScaleDefault);
		return double3x3.Scale(in scale);
	}
}
