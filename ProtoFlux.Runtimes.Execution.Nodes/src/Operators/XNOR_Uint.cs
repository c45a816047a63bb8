/*
 * Node that returns the bitwise inverse of A XOR B, setting each bit where A and B agree.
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
	public class XNOR_Uint : ValueFunctionNode<ExecutionContext, uint>
	{
		public ValueArgument<uint> A;

		public ValueArgument<uint> B;

		protected override uint Compute(ExecutionContext context)
		{
			// Example: 0xF0 and 0xFF XOR to 0x0F, giving 0xFFFFFFF0.
			return ~(0.ReadValue<uint>(context) ^ 1.ReadValue<uint>(context));
		}
	}
}
