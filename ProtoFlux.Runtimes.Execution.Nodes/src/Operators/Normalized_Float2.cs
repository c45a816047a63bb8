/*
 * Value node that returns the Normalized property of the float2 input A as a float2.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Normalize", true)]
[NodeCategory("Operators/Vectors")]
[NodeOverloadAttribute("Core.Operators.Normalized")]
public class Normalized_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float2> A;

	protected override float2 Compute(ExecutionContext context)
	{
		// Index 0 is A, the only declared argument, and Normalized gives the result directly.
		return 0.ReadValue<float2>(context).Normalized;
	}
}
