/*
 * Value node that returns the IsNaN property of the float2 Value input as one bool.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Is NaN", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.IsNaN")]
public class IsNaN_Float2 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<float2> Value;

	protected override bool Compute(ExecutionContext context)
	{
		// Index 0 is Value, the only declared argument.
		return 0.ReadValue<float2>(context).IsNaN;
	}
}
