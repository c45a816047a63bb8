/*
 * Node that returns the logical OR of two boolean inputs, A and B.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Boolean")]
	[NodeName("OR", true)]
	[NodeOverload("Core.Operators.OR")]
	public class OR_Bool : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<bool> A;

		public ValueArgument<bool> B;

		protected override bool Compute(ExecutionContext context)
		{
			// The || short-circuits, so B is not read once A is true.
			return 0.ReadValue<bool>(context) || 1.ReadValue<bool>(context);
		}
	}
}
