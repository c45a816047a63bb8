/*
 * Node that evaluates matrix A and outputs the doubleQ read from its DecomposedRotation property.
 * This reverses the Rotation input of the TRS composition node.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.DecomposedRotation")]
public class Decomposed_Rotation_Double4x4 : ValueFunctionNode<ExecutionContext, doubleQ>
{
	public ValueArgument<double4x4> A;

	protected override doubleQ Compute(ExecutionContext context) {
		return A.Evaluate(context).DecomposedRotation;
	}
}
