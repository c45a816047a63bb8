/*
 * Node that turns a per-axis double3 scale into a double4x4 through double4x4.Scale. ScaleDefault
 * is double3.One, which is the neutral scale on every axis.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.ComposeScale")]
public class Compose_ScaleDouble4x4 : ValueFunctionNode<ExecutionContext, double4x4>
{
	public ValueArgument<double3> Scale;

	public static double3 ScaleDefault => double3.One;

	protected override double4x4 Compute(ExecutionContext context) {
		double3 in_scale = Scale.Evaluate(context);
		return double4x4.Scale(in in_scale);
	}
}
