/*
 * These are 32-bit int counterparts of the inverted bitwise nodes: list-based NAND, NOR and XNOR,
 * plus two-input NOR and XNOR. The list nodes fold operands from index 0 upward and invert the
 * result once at the end. An empty list yields -1 (all 32 bits set). The two-input nodes read A
 * and then B and invert their combination.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Operators;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators/Boolean")]
	[NodeName("NAND", false)]
	[NodeOverload("Core.Operators.MultiNAND")]
	public class NAND_Multi_Int : ValueFunctionNode<ExecutionContext, int>
	{
		public readonly ValueArgumentList<int> Operands = new ValueArgumentList<int>();

		protected override int Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				// With no operands, -1 is returned without reading anything.
				return -1;
			}
			int content = Operands.ReadValue(0, context);
			for (int j = 1; j < Operands.Count; j++)
			{
				content &= Operands.ReadValue(j, context);
			}
			// For operands 6 (0110) and 3 (0011), the AND is 2, so the result is ~2 = -3.
			return ~content;
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("NOR", true)]
	[NodeOverload("Core.Operators.NOR")]
	public class NOR_Int : ValueFunctionNode<ExecutionContext, int>
	{
		public ValueArgument<int> A;

		public ValueArgument<int> B;

		protected override int Compute(ExecutionContext context)
		{
			// For A = 6 and B = 3, the OR is 7, so the result is ~7 = -8.
			return ~(A.ReadValue(context) | B.ReadValue(context));
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("NOR", false)]
	[NodeOverload("Core.Operators.MultiNOR")]
	public class NOR_Multi_Int : ValueFunctionNode<ExecutionContext, int>
	{
		public readonly ValueArgumentList<int> Operands = new ValueArgumentList<int>();

		protected override int Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				return -1;
			}
			int content = Operands.ReadValue(0, context);
			for (int j = 1; j < Operands.Count; j++)
			{
				content |= Operands.ReadValue(j, context);
			}
			// Unlike the two-input NOR, any number of operands is accepted. Two operands give the
			// same result as NOR_Int.
			return ~content;
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("XNOR", true)]
	[NodeOverload("Core.Operators.XNOR")]
	public class XNOR_Int : ValueFunctionNode<ExecutionContext, int>
	{
		public ValueArgument<int> A;

		public ValueArgument<int> B;

		protected override int Compute(ExecutionContext context)
		{
			// A result bit is set where A and B agree. For A = 5 and B = 3, the XOR is 6, so the
			// result is ~6 = -7.
			return ~(A.ReadValue(context) ^ B.ReadValue(context));
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("XNOR", false)]
	[NodeOverload("Core.Operators.MultiXNOR")]
	public class XNOR_Multi_Int : ValueFunctionNode<ExecutionContext, int>
	{
		public readonly ValueArgumentList<int> Operands = new ValueArgumentList<int>();

		protected override int Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				return -1;
			}
			int content = Operands.ReadValue(0, context);
			for (int j = 1; j < Operands.Count; j++)
			{
				content ^= Operands.ReadValue(j, context);
			}
			// For operands 5 and 3, the fold gives 6, so the result is -7.
			return ~content;
		}
	}
}
