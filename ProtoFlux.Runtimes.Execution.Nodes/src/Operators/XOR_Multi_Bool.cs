/*
 * Node that XORs a list of booleans, giving true when an odd number of inputs are true.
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
	public class XOR_Multi_Bool : ValueFunctionNode<ExecutionContext, bool>
	{
		public readonly ValueArgumentList<bool> Operands = new ValueArgumentList<bool>();

		protected override bool Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				// An empty list yields false.
				return false;
			}
			bool flag = Operands.ReadValue(0, context);
			for (int i = 1; i < Operands.Count; i++)
			{
				// There is no early exit, because every operand must be read when any one of them
				// can flip the parity. For example, true, true, true gives true.
				flag ^= Operands.ReadValue(i, context);
			}
			return flag;
		}
	}
}
