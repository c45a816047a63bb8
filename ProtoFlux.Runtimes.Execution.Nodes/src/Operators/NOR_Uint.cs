/*
 * Node that returns the bitwise inverse of A OR B for two unsigned integers.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Boolean")]
	[NodeName("NOR", true)]
	[NodeOverload("Core.Operators.NOR")]
	public class NOR_Uint : ValueFunctionNode<ExecutionContext, uint>
	{
		public ValueArgument<uint> A;

		public ValueArgument<uint> B;

		protected override uint Compute(ExecutionContext context)
		{
			// Example: A = 0x0F and B = 0xF0 OR to 0xFF, giving 0xFFFFFF00.
			return ~(0.ReadValue<uint>(context) | 1.ReadValue<uint>(context));
		}
	}
}
