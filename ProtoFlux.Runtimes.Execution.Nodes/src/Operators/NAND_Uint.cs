/*
 * Node that returns the bitwise inverse of A AND B for two unsigned integers, each defaulting to
 * uint.MaxValue.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Boolean")]
	[NodeName("NAND", true)]
	[NodeOverload("Core.Operators.NAND")]
	public class NAND_Uint : ValueFunctionNode<ExecutionContext, uint>
	{
		public ValueArgument<uint> A;

		public ValueArgument<uint> B;

		public static uint ADefault => uint.MaxValue;

		public static uint BDefault => uint.MaxValue;

		protected override uint Compute(ExecutionContext context)
		{
			// With both defaults the AND is all ones, so the result is 0. With A = 0x0F and B =
			// 0x03 the result is ~0x03 = 0xFFFFFFFC.
			return ~(0.ReadValue<uint>(context) & 1.ReadValue<uint>(context));
		}
	}
}
