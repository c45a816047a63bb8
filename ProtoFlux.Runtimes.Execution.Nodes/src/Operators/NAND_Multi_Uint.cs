/*
 * Node that bitwise-ANDs a list of unsigned integers and inverts the result.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("NAND", false)]
	[NodeCategory("Operators/Boolean")]
	[NodeOverload("Core.Operators.MultiNAND")]
	public class NAND_Multi_Uint : ValueFunctionNode<ExecutionContext, uint>
	{
		public readonly ValueArgumentList<uint> Operands = new ValueArgumentList<uint>();

		protected override uint Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				// An empty list yields all bits set, uint.MaxValue.
				return uint.MaxValue;
			}
			uint num = Operands.ReadValue(0, context);
			for (int i = 1; i < Operands.Count; i++)
			{
				num &= Operands.ReadValue(i, context);
			}
			// Example: 0xFF00 and 0x0FF0 AND to 0x0F00, which inverts to 0xFFFFF0FF.
			return ~num;
		}
	}
}
