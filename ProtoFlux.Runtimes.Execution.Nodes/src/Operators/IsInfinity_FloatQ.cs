/*
 * Node that evaluates a floatQ and outputs its IsInfinity flag as a bool. The node adds no checks
 * of its own.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators")]
	[NodeName("Is ∞", true)]
	[NodeOverload("Core.Operators.IsInfinity")]
	public class IsInfinity_FloatQ : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<floatQ> Value;

		protected override bool Compute(ExecutionContext context)
		{
			floatQ value = Value.Evaluate(context);
			return value.IsInfinity;
		}
	}
}
