/*
 * Node that XORs a list of unsigned integers and inverts the result, setting each bit where an
 * even number of operands have it set.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Boolean")]
	[NodeName("XNOR", false)]
	[NodeOverload("Core.Operators.MultiXNOR")]
	public class XNOR_Multi_Uint : ValueFunctionNode<ExecutionContext, uint>
	{
		public readonly ValueArgumentList<uint> Operands = new ValueArgumentList<uint>();

		protected override uint Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				// An empty list yields uint.MaxValue, since no operand sets any bit.
				return uint.MaxValue;
			}
			uint num = Operands.ReadValue(0, context);
			for (int i = 1; i < Operands.Count; i++)
			{
				num ^= Operands.ReadValue(i, context);
			}
			// Example: 0x3 ^ 0x5 = 0x6, which inverts to 0xFFFFFFF9.
			return ~num;
		}
	}
}
