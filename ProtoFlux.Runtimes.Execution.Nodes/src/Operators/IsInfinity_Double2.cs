/*
 * Value node that returns, as a single bool, the IsInfinity property of the double2 Value input.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Is ∞", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.IsInfinity")]
public class IsInfinity_Double2 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<double2> Value;

	protected override bool Compute(ExecutionContext context)
	{
		// Index 0 is Value, the only declared argument.
		return 0.ReadValue<double2>(context).IsInfinity;
	}
}
