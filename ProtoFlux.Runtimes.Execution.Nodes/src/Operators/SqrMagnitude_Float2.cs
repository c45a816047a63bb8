/*
 * Value node that returns, as a float, the SqrMagnitude property of the float2 input A.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("|V|<sup>2</sup>", true)]
[NodeCategory("Operators/Vectors")]
[NodeOverloadAttribute("Core.Operators.SqrMagnitude")]
public class SqrMagnitude_Float2 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float2> A;

	protected override float Compute(ExecutionContext context)
	{
		// Index 0 is A, the only declared argument.
		return 0.ReadValue<float2>(context).SqrMagnitude;
	}
}
