/*
 * Node that ANDs a variable-length list of boolean inputs and stops at the first false value.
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
	public class AND_Multi_Bool : ValueFunctionNode<ExecutionContext, bool>
	{
		public readonly ValueInputList<bool> Operands = new ValueInputList<bool>();

		public static bool OperandsDefault => true;

		protected override bool Compute(ExecutionContext context)
		{
			// An empty list yields false.
			if (Operands.Count == 0)
			{
				return false;
			}
			bool flag = Operands.Evaluate(0, context, OperandsDefault);
			for (int i = 1; i < Operands.Count; i++)
			{
				// This check runs before each evaluation, so no operand after the first false one
				// is evaluated. For example, false, x, y returns after reading only the first
				// operand.
				if (!flag)
				{
					return false;
				}
				flag &= Operands.Evaluate(i, context, OperandsDefault);
			}
			return flag;
		}
	}
}
