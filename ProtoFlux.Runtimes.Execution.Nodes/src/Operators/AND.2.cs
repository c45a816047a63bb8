/*
 * Six long-valued nodes fold a variable-length operand list with bitwise AND, OR or XOR, and the
 * NAND, NOR and XNOR forms invert the folded result. Each Compute reads operand 0 first and then
 * combines the rest in index order, so every operand is read once per evaluation. An empty list
 * gives 0 for AND, OR and XOR, and -1 (every bit set) for the inverted forms. No node keeps state
 * between evaluations.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Operators;
using Renderite.Shared;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators/Boolean")]
	[NodeName("AND", false)]
	[NodeOverload("Core.Operators.MultiAND")]
	public class AND_Multi_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public readonly ValueArgumentList<long> Operands = new ValueArgumentList<long>();

		/// <summary>
		/// A newly added operand defaults to -1, which has every bit set, so ANDing with it leaves
		/// the other operands unchanged.
		/// </summary>
		public static long OperandsDefault => -1;

		/// <summary>
		/// With operands 12 (binary 1100) and 10 (1010), the fold gives 1000, so the result is 8.
		/// </summary>
		protected override long Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				// This zero is returned directly and does not come from OperandsDefault, which
				// only applies to operands that exist.
				return 0L;
			}
			long content = Operands.ReadValue(0, context);
			for (int i = 1; i < Operands.Count; i++)
			{
				content &= Operands.ReadValue(i, context);
			}
			return content;
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("OR", false)]
	[NodeOverload("Core.Operators.MultiOR")]
	public class OR_Multi_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public readonly ValueArgumentList<long> Operands = new ValueArgumentList<long>();

		/// <summary>
		/// With operands 12 and 10, the fold gives 1110, so the result is 14.
		/// </summary>
		protected override long Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				return 0L;
			}
			long content = Operands.ReadValue(0, context);
			for (int i = 1; i < Operands.Count; i++)
			{
				content |= Operands.ReadValue(i, context);
			}
			return content;
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("XOR", false)]
	[NodeOverload("Core.Operators.MultiXOR")]
	public class XOR_Multi_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public readonly ValueArgumentList<long> Operands = new ValueArgumentList<long>();

		/// <summary>
		/// A result bit is set only where an odd number of operands have it set. For example, 12 ^
		/// 10 gives 0110, which is 6.
		/// </summary>
		protected override long Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				return 0L;
			}
			long content = Operands.ReadValue(0, context);
			for (int i = 1; i < Operands.Count; i++)
			{
				content ^= Operands.ReadValue(i, context);
			}
			return content;
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("NAND", false)]
	[NodeOverload("Core.Operators.MultiNAND")]
	public class NAND_Multi_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public readonly ValueArgumentList<long> Operands = new ValueArgumentList<long>();

		protected override long Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				// -1 is ~0, the inversion of what the non-inverted AND node returns for an empty
				// list.
				return -1L;
			}
			long content = Operands.ReadValue(0, context);
			for (int i = 1; i < Operands.Count; i++)
			{
				content &= Operands.ReadValue(i, context);
			}
			// The inversion is applied once, after the whole fold. For operands 12 and 10 that
			// gives ~8 = -9, which is not the same as chaining pairwise NANDs.
			return ~content;
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("NOR", false)]
	[NodeOverload("Core.Operators.MultiNOR")]
	public class NOR_Multi_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public readonly ValueArgumentList<long> Operands = new ValueArgumentList<long>();

		protected override long Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				return -1L;
			}
			long content = Operands.ReadValue(0, context);
			for (int i = 1; i < Operands.Count; i++)
			{
				content |= Operands.ReadValue(i, context);
			}
			// For operands 12 and 10 the fold gives 14, so the result is ~14 = -15.
			return ~content;
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("XNOR", false)]
	[NodeOverload("Core.Operators.MultiXNOR")]
	public class XNOR_Multi_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public readonly ValueArgumentList<long> Operands = new ValueArgumentList<long>();

		protected override long Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				return -1L;
			}
			long content = Operands.ReadValue(0, context);
			for (int i = 1; i < Operands.Count; i++)
			{
				content ^= Operands.ReadValue(i, context);
			}
			// For operands 12 and 10 the fold gives 6, so the result is ~6 = -7.
			return ~content;
		}
	}
}
