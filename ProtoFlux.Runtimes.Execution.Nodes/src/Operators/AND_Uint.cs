/*
 * Node that returns the bitwise AND of two unsigned integers, A and B, each defaulting to all bits
 * set.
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
	public class AND_Uint : ValueFunctionNode<ExecutionContext, uint>
	{
		public ValueArgument<uint> A;

		public ValueArgument<uint> B;

		public static uint ADefault => uint.MaxValue;

		public static uint BDefault => uint.MaxValue;

		protected override uint Compute(ExecutionContext context)
		{
			// Both inputs are always read. For example, 0xF0F0 & 0x0FF0 gives 0x00F0.
			return 0.ReadValue<uint>(context) & 1.ReadValue<uint>(context);
		}
	}
}
