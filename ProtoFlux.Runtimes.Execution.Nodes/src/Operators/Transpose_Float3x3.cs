/*
 * Outputs the Transposed property of the input float3x3, which swaps its rows and columns.
 * Applying the node twice gives back the original matrix.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("M<sup>T</sup><br><size=25%>(transpose)", true)]
[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Operators.Transpose")]
public class Transpose_Float3x3 : ValueFunctionNode<ExecutionContext, float3x3>
{
	public ValueArgument<float3x3> A;

	protected override float3x3 Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<float3x3>(0, context).Transposed;
	}
}
