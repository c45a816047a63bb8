/*
 * Node that flips every bit of its single unsigned integer input.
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
	public class NOT_Uint : ValueFunctionNode<ExecutionContext, uint>
	{
		public ValueArgument<uint> A;

		protected override uint Compute(ExecutionContext context)
		{
			// Example: 0x0000FFFF becomes 0xFFFF0000, and 0 becomes uint.MaxValue.
			return ~0.ReadValue<uint>(context);
		}
	}
}
