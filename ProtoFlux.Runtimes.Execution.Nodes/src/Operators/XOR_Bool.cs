/*
 * Node that returns true when exactly one of the two boolean inputs, A and B, is true.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Boolean")]
	[NodeName("XOR", true)]
	[NodeOverload("Core.Operators.XOR")]
	public class XOR_Bool : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<bool> A;

		public ValueArgument<bool> B;

		protected override bool Compute(ExecutionContext context)
		{
			// Unlike && or ||, the ^ operator always reads both inputs.
			return 0.ReadValue<bool>(context) ^ 1.ReadValue<bool>(context);
		}
	}
}
