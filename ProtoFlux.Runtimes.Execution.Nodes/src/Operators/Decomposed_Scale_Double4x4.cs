/*
 * Node that evaluates matrix A and outputs the double3 read from its DecomposedScale property.
 * This reverses the Scale input of the TRS composition node.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.DecomposedScale")]
public class Decomposed_Scale_Double4x4 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double4x4> A;

	protected override double3 Compute(ExecutionContext context) {
		return A.Evaluate(context).DecomposedScale;
	}
}
