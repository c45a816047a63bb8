/*
 * Returns a single bool from float3.IsNaN for the Value input, not a per-axis bool3.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Is NaN", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.IsNaN")]
public class IsNaN_Float3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<float3> Value;

	protected override bool Compute(ExecutionContext context)
	{
		return context.ReadValue(Value).IsNaN;
	}
}
