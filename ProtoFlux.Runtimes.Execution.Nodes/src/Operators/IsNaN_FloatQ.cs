/*
 * Node that evaluates a floatQ and outputs its IsNaN flag as a bool. The node does no checking of
 * its own.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators")]
	[NodeName("Is NaN", true)]
	[NodeOverload("Core.Operators.IsNaN")]
	public class IsNaN_FloatQ : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<floatQ> Value;

		protected override bool Compute(ExecutionContext context)
		{
			floatQ value = Value.Evaluate(context);
			return value.IsNaN;
		}
	}
}
