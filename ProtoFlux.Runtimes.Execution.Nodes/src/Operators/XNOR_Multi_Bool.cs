/*
 * Node that XORs a list of booleans and negates the result, so it is true when an even number of
 * inputs are true.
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
	public class XNOR_Multi_Bool : ValueFunctionNode<ExecutionContext, bool>
	{
		public readonly ValueArgumentList<bool> Operands = new ValueArgumentList<bool>();

		protected override bool Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				// An empty list yields true, which matches having zero true inputs.
				return true;
			}
			bool flag = Operands.ReadValue(0, context);
			for (int i = 1; i < Operands.Count; i++)
			{
				flag ^= Operands.ReadValue(i, context);
			}
			// Example: true, true, false XOR to false, so the node returns true.
			return !flag;
		}
	}
}
