/*
 * Node that returns true when the two boolean inputs, A and B, are equal.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Boolean")]
	[NodeName("XNOR", true)]
	[NodeOverload("Core.Operators.XNOR")]
	public class XNOR_Bool : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<bool> A;

		public ValueArgument<bool> B;

		protected override bool Compute(ExecutionContext context)
		{
			// Comparing with == reads both inputs. True with true, or false with false, gives
			// true.
			return 0.ReadValue<bool>(context) == 1.ReadValue<bool>(context);
		}
	}
}
