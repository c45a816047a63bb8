/*
 * Bitwise logic nodes over uint4 values, each registered under its NodeOverload name. Two-input
 * nodes read A and B once per Compute and apply the operator in a single expression. The Multi
 * nodes fold a ValueArgumentList from index 0 upward, seeding the fold with the first operand so
 * no identity value is needed. An empty list short-circuits to a fixed result: Zero for AND, OR
 * and XOR, and MaxValue for NAND, NOR and XNOR. The negated Multi nodes invert only once, after
 * the whole fold.
 */
using Elements.Core;
using ProtoFlux.Core;
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Boolean")]
[NodeName("AND", true, false, "")]
[NodeOverload("Core.Operators.AND")]
public class AND_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
	public ValueArgument<uint4> A;

	public ValueArgument<uint4> B;

	/// <summary>
	/// MaxValue has every bit set, so x &amp; MaxValue equals x, and an A left at this default lets
	/// B pass through unchanged.
	/// </summary>
	public static uint4 ADefault => uint4.MaxValue;

	public static uint4 BDefault => uint4.MaxValue;

	protected override uint4 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) & B.ReadValue(context);
	}
}
[NodeOverload("Core.Operators.MultiAND")]
[NodeCategory("Operators/Boolean")]
[NodeName("AND", false)]
public class AND_Multi_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
	public readonly ValueArgumentList<uint4> Operands = new ValueArgumentList<uint4>();

	/// <summary>
	/// Each operand defaults to MaxValue, the AND identity; this is separate from the empty-list
	/// result below, which is Zero.
	/// </summary>
	public static uint4 OperandsDefault => uint4.MaxValue;

	protected override uint4 Compute(ExecutionContext context)
	{
		// With no operands the node returns Zero instead of folding; with one operand the loop is
		// skipped and that operand is returned as is.
		if (Operands.Count == 0)
		{
			return uint4.Zero;
		}
		uint4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result &= Operands.ReadValue(i, context);
		}
		return result;
	}
}
[NodeOverload("Core.Operators.OR")]
[NodeCategory("Operators/Boolean")]
[NodeName("OR", true, false, "")]
public class OR_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
	public ValueArgument<uint4> A;

	public ValueArgument<uint4> B;

	protected override uint4 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) | B.ReadValue(context);
	}
}
[NodeOverload("Core.Operators.MultiOR")]
[NodeCategory("Operators/Boolean")]
[NodeName("OR", false)]
public class OR_Multi_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
	public readonly ValueArgumentList<uint4> Operands = new ValueArgumentList<uint4>();

	protected override uint4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return uint4.Zero;
		}
		uint4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result |= Operands.ReadValue(i, context);
		}
		return result;
	}
}
[NodeOverload("Core.Operators.XOR")]
[NodeCategory("Operators/Boolean")]
[NodeName("XOR", true, false, "")]
public class XOR_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
	public ValueArgument<uint4> A;

	public ValueArgument<uint4> B;

	protected override uint4 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) ^ B.ReadValue(context);
	}
}
[NodeOverload("Core.Operators.MultiXOR")]
[NodeCategory("Operators/Boolean")]
[NodeName("XOR", false)]
public class XOR_Multi_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
	public readonly ValueArgumentList<uint4> Operands = new ValueArgumentList<uint4>();

	protected override uint4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return uint4.Zero;
		}
		uint4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result ^= Operands.ReadValue(i, context);
		}
		return result;
	}
}
[NodeOverload("Core.Operators.NOT")]
[NodeCategory("Operators/Boolean")]
[NodeName("NOT", true, false, "")]
public class NOT_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
	public ValueArgument<uint4> A;

	protected override uint4 Compute(ExecutionContext context)
	{
		uint4 a = A.ReadValue(context);
		return ~a;
	}
}
[NodeOverload("Core.Operators.NAND")]
[NodeCategory("Operators/Boolean")]
[NodeName("NAND", true, false, "")]
public class NAND_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
	public ValueArgument<uint4> A;

	public ValueArgument<uint4> B;

	/// <summary>
	/// With both inputs at MaxValue the AND is all ones and NAND yields Zero; if only B is
	/// connected, the node reduces to ~B.
	/// </summary>
	public static uint4 ADefault => uint4.MaxValue;

	public static uint4 BDefault => uint4.MaxValue;

	protected override uint4 Compute(ExecutionContext context)
	{
		return ~(A.ReadValue(context) & B.ReadValue(context));
	}
}
[NodeOverload("Core.Operators.MultiNAND")]
[NodeCategory("Operators/Boolean")]
[NodeName("NAND", false)]
public class NAND_Multi_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
	public readonly ValueArgumentList<uint4> Operands = new ValueArgumentList<uint4>();

	protected override uint4 Compute(ExecutionContext context)
	{
		// An empty list gives MaxValue, which is ~Zero, the complement of the Zero that
		// AND_Multi_Uint4 returns for an empty list.
		if (Operands.Count == 0)
		{
			return uint4.MaxValue;
		}
		uint4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result &= Operands.ReadValue(i, context);
		}
		// The complement is applied once to the full AND, so three operands give ~(a & b & c)
		// rather than a chain of two-input NANDs; e.g. bits 1,1,1 give 0 here, while
		// NAND(NAND(1,1),1) gives 1.
		return ~result;
	}
}
[NodeOverload("Core.Operators.NOR")]
[NodeCategory("Operators/Boolean")]
[NodeName("NOR", true, false, "")]
public class NOR_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
	public ValueArgument<uint4> A;

	public ValueArgument<uint4> B;

	protected override uint4 Compute(ExecutionContext context)
	{
		return ~(A.ReadValue(context) | B.ReadValue(context));
	}
}
[NodeOverload("Core.Operators.MultiNOR")]
[NodeCategory("Operators/Boolean")]
[NodeName("NOR", false)]
public class NOR_Multi_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
	public readonly ValueArgumentList<uint4> Operands = new ValueArgumentList<uint4>();

	protected override uint4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return uint4.MaxValue;
		}
		uint4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result |= Operands.ReadValue(i, context);
		}
		// The OR fold is inverted a single time, so a bit is set only where no operand has it set:
		// bits 0,0,0 give 1, and any 1 gives 0.
		return ~result;
	}
}
[NodeOverload("Core.Operators.XNOR")]
[NodeCategory("Operators/Boolean")]
[NodeName("XNOR", true, false, "")]
public class XNOR_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
	public ValueArgument<uint4> A;

	public ValueArgument<uint4> B;

	protected override uint4 Compute(ExecutionContext context)
	{
		return ~(A.ReadValue(context) ^ B.ReadValue(context));
	}
}
[NodeOverload("Core.Operators.MultiXNOR")]
[NodeCategory("Operators/Boolean")]
[NodeName("XNOR", false)]
public class XNOR_Multi_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
	public readonly ValueArgumentList<uint4> Operands = new ValueArgumentList<uint4>();

	protected override uint4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return uint4.MaxValue;
		}
		uint4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result ^= Operands.ReadValue(i, context);
		}
		// The XOR fold is inverted once, so a bit is set where an even number of operands set it;
		// with three operands, bits 1,0,0 give 0 here, whereas chaining XNOR_Uint4 twice gives 1.
		return ~result;
	}
}
