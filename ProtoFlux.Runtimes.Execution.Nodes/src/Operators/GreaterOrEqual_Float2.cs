/*
 * Value node that compares float2 A >= B with the library operator. That operator yields a bool2
 * rather than a single bool.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("≥", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.GreaterOrEqual")]
public class GreaterOrEqual_Float2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<float2> A;

	public ValueArgument<float2> B;

	protected override bool2 Compute(ExecutionContext context)
	{
		// Index 0 reads A and index 1 reads B, matching their declaration order.
		return 0.ReadValue<float2>(context) >= 1.ReadValue<float2>(context);
	}
}
