/*
 * Outputs the floatQ returned by the DecomposedRotation property of the input float3x3. The node
 * does no work of its own beyond reading the matrix.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.DecomposedRotation")]
public class Decomposed_Rotation_Float3x3 : ValueFunctionNode<ExecutionContext, floatQ>
{
	public ValueArgument<float3x3> A;

	protected override floatQ Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<float3x3>(0, context).DecomposedRotation;
	}
}
