/*
 * Extracts the rotation of a float4x4 as a floatQ by evaluating A and returning its
 * DecomposedRotation property.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.DecomposedRotation")]
public class Decomposed_Rotation_Float4x4 : ValueFunctionNode<ExecutionContext, floatQ>
{
	public ValueArgument<float4x4> A;

	protected override floatQ Compute(ExecutionContext context)
	{
		return A.Evaluate(context).DecomposedRotation;
	}
}
