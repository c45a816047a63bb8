/*
 * Node that yields the logical AND of two boolean inputs, A and B, each defaulting to true.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Boolean")]
	[NodeName("AND", true)]
	[NodeOverload("Core.Operators.AND")]
	public class AND_Bool : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<bool> A;

		public ValueArgument<bool> B;

		public static bool ADefault => true;

		public static bool BDefault => true;

		protected override bool Compute(ExecutionContext context)
		{
			// The && short-circuits, so the second input is not read when the first one is false.
			return 0.ReadValue<bool>(context) && 1.ReadValue<bool>(context);
		}
	}
}
