/*
 * Outputs the inverse of a float4x4 by evaluating A and returning its Inverse property; this node
 * does no check of its own for non-invertible input.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("M<sup>-1</sup><br><size=25%>(inverse)", true)]
[NodeOverload("Core.Operators.Inverse")]
public class Inverse_Float4x4 : ValueFunctionNode<ExecutionContext, float4x4>
{
	public ValueArgument<float4x4> A;

	protected override float4x4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context).Inverse;
	}
}
