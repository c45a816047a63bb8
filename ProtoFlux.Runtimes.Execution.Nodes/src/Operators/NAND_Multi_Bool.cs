/*
 * Node that returns the negated AND of a list of boolean inputs, stopping once any input is false.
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
	public class NAND_Multi_Bool : ValueFunctionNode<ExecutionContext, bool>
	{
		public readonly ValueInputList<bool> Operands = new ValueInputList<bool>();

		protected override bool Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				// An empty list yields true.
				return true;
			}
			bool flag = Operands.Evaluate(0, context, false);
			for (int i = 1; i < Operands.Count; i++)
			{
				if (!flag)
				{
					// A false operand fixes the result at true, so the remaining operands are
					// skipped.
					return true;
				}
				flag &= Operands.Evaluate(i, context, false);
			}
			return !flag;
		}
	}
}
