/*
 * Node that returns the bitwise XOR of two unsigned integers, A and B.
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
	public class XOR_Uint : ValueFunctionNode<ExecutionContext, uint>
	{
		public ValueArgument<uint> A;

		public ValueArgument<uint> B;

		protected override uint Compute(ExecutionContext context)
		{
			// Example: 0xFF ^ 0x0F gives 0xF0, keeping only the bits where A and B differ.
			return 0.ReadValue<uint>(context) ^ 1.ReadValue<uint>(context);
		}
	}
}
