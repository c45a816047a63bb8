/*
 * Extracts the rotation of a double3x3 as a doubleQ by evaluating A and returning its
 * DecomposedRotation property.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.DecomposedRotation")]
public class Decomposed_Rotation_Double3x3 : ValueFunctionNode<ExecutionContext, doubleQ>
{
	public ValueArgument<double3x3> A;

	protected override doubleQ Compute(ExecutionContext context)
	{
		return A.Evaluate(context).DecomposedRotation;
	}
}
