/*
 * Returns a single bool from float3.IsInfinity for the Value input, rather than a bool3 with one
 * flag per axis.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Is ∞", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.IsInfinity")]
public class IsInfinity_Float3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<float3> Value;

	protected override bool Compute(ExecutionContext context)
	{
		return context.ReadValue(Value).IsInfinity;
	}
}
