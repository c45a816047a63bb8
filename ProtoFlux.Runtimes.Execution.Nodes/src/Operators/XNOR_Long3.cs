/*
 * Returns the bitwise XNOR of A and B, setting a bit where both inputs match. For example, 0b1100
 * and 0b1010 give low bits 1001.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("XNOR", true)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.XNOR")]
public class XNOR_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
	public ValueArgument<long3> A;

	public ValueArgument<long3> B;

	protected override long3 Compute(ExecutionContext context)
	{
		return ~(context.ReadValue(A) ^ context.ReadValue(B));
	}
}
