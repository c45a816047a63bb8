/*
 * Node that returns the logical negation of its single boolean input, A.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Boolean")]
	[NodeName("NOT", true)]
	[NodeOverload("Core.Operators.NOT")]
	public class NOT_Bool : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<bool> A;

		protected override bool Compute(ExecutionContext context)
		{
			// The value read at index 0 is the node's only argument, and it is negated here.
			return !0.ReadValue<bool>(context);
		}
	}
}
