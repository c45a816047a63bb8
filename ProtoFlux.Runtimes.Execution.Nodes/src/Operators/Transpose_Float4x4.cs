/*
 * Outputs the transpose of a float4x4, swapping rows and columns, by evaluating A and returning
 * its Transposed property.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("M<sup>T</sup><br><size=25%>(transpose)", true)]
[NodeOverload("Core.Operators.Transpose")]
public class Transpose_Float4x4 : ValueFunctionNode<ExecutionContext, float4x4>
{
	public ValueArgument<float4x4> A;

	protected override float4x4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context).Transposed;
	}
}
