/*
 * Node that XORs every value in a list of unsigned integers, setting each bit where an odd number
 * of operands have it set.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("XOR", false)]
	[NodeCategory("Operators/Boolean")]
	[NodeOverload("Core.Operators.MultiXOR")]
	public class XOR_Multi_Uint : ValueFunctionNode<ExecutionContext, uint>
	{
		public readonly ValueArgumentList<uint> Operands = new ValueArgumentList<uint>();

		protected override uint Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				// An empty list yields 0.
				return 0u;
			}
			uint num = Operands.ReadValue(0, context);
			for (int i = 1; i < Operands.Count; i++)
			{
				// Example: 0x3, 0x5 and 0x6 fold to 0x0.
				num ^= Operands.ReadValue(i, context);
			}
			return num;
		}
	}
}
