/*
 * Value node that subtracts float2 B from float A through the library's scalar-minus-vector
 * operator.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("-", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Sub")]
public class Sub_Float_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float> A;

	public ValueArgument<float2> B;

	protected override float2 Compute(ExecutionContext context)
	{
		// A is evaluated first, and the scalar stays on the left.
		return A.Evaluate(context) - B.Evaluate(context);
	}
}
