/*
 * Value node that returns, as a float, the MathX.Distance result between float2 inputs A and B.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeOverloadAttribute("Core.Math.Distance")]
public class Distance_Float2 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float2> A;

	public ValueArgument<float2> B;

	protected override float Compute(ExecutionContext context)
	{
		// Indices 0 and 1 match A and B in declaration order.
		return MathX.Distance(0.ReadValue<float2>(context), 1.ReadValue<float2>(context));
	}
}
