/*
 * Node that returns true only when every boolean in a list is false, stopping at the first true
 * input.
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
	public class NOR_Multi_Bool : ValueFunctionNode<ExecutionContext, bool>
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
				if (flag)
				{
					// A true operand fixes the result at false, so the remaining operands are
					// never evaluated.
					return false;
				}
				flag |= Operands.Evaluate(i, context, false);
			}
			return !flag;
		}
	}
}
