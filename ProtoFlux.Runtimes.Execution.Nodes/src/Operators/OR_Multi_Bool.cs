/*
 * Node that ORs a list of boolean inputs and stops at the first true value.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Boolean")]
	[NodeName("OR", false)]
	[NodeOverload("Core.Operators.MultiOR")]
	public class OR_Multi_Bool : ValueFunctionNode<ExecutionContext, bool>
	{
		public readonly ValueInputList<bool> Operands = new ValueInputList<bool>();

		protected override bool Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				// An empty list yields false.
				return false;
			}
			bool flag = Operands.Evaluate(0, context, false);
			for (int i = 1; i < Operands.Count; i++)
			{
				if (flag)
				{
					// This check runs before each evaluation, so operands after the first true one
					// are skipped. For example, true, x, y returns after reading only the first
					// operand.
					return true;
				}
				flag |= Operands.Evaluate(i, context, false);
			}
			return flag;
		}
	}
}
