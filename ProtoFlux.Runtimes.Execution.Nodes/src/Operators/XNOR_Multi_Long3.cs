/*
 * Folds a list of long3 operands into one value. The first two operands are XNORed, then the loop
 * merges each later operand into the running result.
 */
using ProtoFlux.Core;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("XNOR", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiXNOR")]
public class XNOR_Multi_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
	public readonly ValueArgumentList<long3> Operands;

	public XNOR_Multi_Long3()
	{
		Operands = new ValueArgumentList<long3>();
	}

	protected override long3 Compute(ExecutionContext context)
	{
		ValueArgumentList<long3> list = Operands;
		long3 num = ~(list.ReadValue(0, context) ^ list.ReadValue(1, context));
		int i = 2;
		for (int count = list.Count; i < count; i++)
		{
			// A bit stays 1 only where the first two operands agreed and every later operand has
			// that bit set. For example, 0b1100, 0b1010 and 0b0001 give 0b0001.
			num &= ~(list.ReadValue(i, context) ^ num);
		}
		return num;
	}
}
