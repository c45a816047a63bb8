/*
 * Outputs the float3 returned by the DecomposedScale property of the input float3x3. The node does
 * no work of its own beyond reading the matrix.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.DecomposedScale")]
public class Decomposed_Scale_Float3x3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3x3> A;

	protected override float3 Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<float3x3>(0, context).DecomposedScale;
	}
}
