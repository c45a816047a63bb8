/*
 * Node that bitwise-ANDs every value in a list of unsigned integers, reading all operands with no
 * early exit.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Boolean")]
	[NodeName("AND", false)]
	[NodeOverload("Core.Operators.MultiAND")]
	public class AND_Multi_Uint : ValueFunctionNode<ExecutionContext, uint>
	{
		public readonly ValueArgumentList<uint> Operands = new ValueArgumentList<uint>();

		public static uint OperandsDefault => uint.MaxValue;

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
				// Example: 0b1100, 0b1010 and 0b1110 fold to 0b1000.
				num &= Operands.ReadValue(i, context);
			}
			return num;
		}
	}
}
