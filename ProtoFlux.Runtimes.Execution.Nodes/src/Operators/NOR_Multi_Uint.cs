/*
 * Node that bitwise-ORs a list of unsigned integers and inverts the result, so a bit is set only
 * where it is clear in every operand.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Boolean")]
	[NodeName("NOR", false)]
	[NodeOverload("Core.Operators.MultiNOR")]
	public class NOR_Multi_Uint : ValueFunctionNode<ExecutionContext, uint>
	{
		public readonly ValueArgumentList<uint> Operands = new ValueArgumentList<uint>();

		protected override uint Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				// An empty list yields uint.MaxValue.
				return uint.MaxValue;
			}
			uint num = Operands.ReadValue(0, context);
			for (int i = 1; i < Operands.Count; i++)
			{
				num |= Operands.ReadValue(i, context);
			}
			// Example: 0x1 | 0x4 = 0x5, which inverts to 0xFFFFFFFA.
			return ~num;
		}
	}
}
