/*
 * Bitwise and comparison operator nodes over ulong4 vectors, each a value function whose Compute
 * reads its inputs from the execution context and returns one result. The comparison nodes return
 * a bool4, and Mask uses a bool4 to choose between two ulong4 inputs. The two-input logic nodes
 * apply one operator to A and B. The multi-input variants fold their operand list from index 0
 * upward and return a fixed value when the list is empty. The negated variants (NAND, NOR, XNOR)
 * compute the plain operator first and invert every bit of the result once at the end.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using Elements.Data;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Chooses between OnTrue and OnFalse under a bool4 mask, delegating the choice to the ulong4 Mask
/// method from Elements.Core and returning its result directly.
/// </summary>
[NodeCategory("Operators")]
[NodeName("Mask", false)]
[NodeOverload("Core.Operators.Mask")]
public class Mask_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong4> OnTrue;

	public ValueArgument<ulong4> OnFalse;

	public ValueArgument<bool4> Mask;

	protected override ulong4 Compute(ExecutionContext context)
	{
		ulong4 onTrue = OnTrue.ReadValue(context);
		bool4 mask = Mask.ReadValue(context);
		ulong4 onFalse = OnFalse.ReadValue(context);
		return onTrue.Mask(mask, ref onFalse);
	}
}
/// <summary>
/// The ulong4 &lt; operator returns a bool4, so the result holds one flag per component rather than
/// a single bool for the whole vector.
/// </summary>
[NodeCategory("Operators")]
[NodeName("<", inline: true)]
[NodeOverload("Core.Operators.LessThan")]
public class LessThan_Ulong4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) < B.ReadValue(context);
	}
}
[NodeCategory("Operators")]
[NodeName(">", inline: true)]
[NodeOverload("Core.Operators.GreaterThan")]
public class GreaterThan_Ulong4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) > B.ReadValue(context);
	}
}
/// <summary>
/// The OldTypeName attribute links the type name SmallerOrEqual_Ulong4 to this class, so both names
/// refer to the same node.
/// </summary>
[NodeCategory("Operators")]
[NodeName("≤", inline: true)]
[NodeOverload("Core.Operators.LessOrEqual")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Ulong4", null)]
public class LessOrEqual_Ulong4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) <= B.ReadValue(context);
	}
}
[NodeCategory("Operators")]
[NodeName("≥", inline: true)]
[NodeOverload("Core.Operators.GreaterOrEqual")]
public class GreaterOrEqual_Ulong4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) >= B.ReadValue(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("AND", inline: true)]
[NodeOverload("Core.Operators.AND")]
public class AND_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong4> B;

	/// <summary>
	/// MaxValue has every bit set, which is the identity for AND: A &amp; MaxValue equals A, so a
	/// defaulted input leaves the other operand unchanged.
	/// </summary>
	public static ulong4 ADefault => ulong4.MaxValue;

	public static ulong4 BDefault => ulong4.MaxValue;

	protected override ulong4 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) & B.ReadValue(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("AND", inline: false)]
[NodeOverload("Core.Operators.MultiAND")]
public class AND_Multi_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public readonly ValueArgumentList<ulong4> Operands;

	/// <summary>
	/// OperandsDefault is MaxValue, like the two-input AND defaults, but Compute returns Zero
	/// rather than MaxValue when the list itself is empty.
	/// </summary>
	public static ulong4 OperandsDefault => ulong4.MaxValue;

	public AND_Multi_Ulong4()
	{
		Operands = new ValueArgumentList<ulong4>();
	}

	protected override ulong4 Compute(ExecutionContext context)
	{
		// An empty list returns Zero and not the AND identity MaxValue, so a node with no operands
		// clears every bit.
		if (Operands.Count == 0)
		{
			return ulong4.Zero;
		}
		// Seeding from operand 0 rather than from an identity value means a single operand comes
		// back unchanged; operands are then read strictly in index order.
		ulong4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result &= Operands.ReadValue(i, context);
		}
		return result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("OR", inline: true)]
[NodeOverload("Core.Operators.OR")]
public class OR_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong4> B;

	protected override ulong4 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) | B.ReadValue(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("OR", inline: false)]
[NodeOverload("Core.Operators.MultiOR")]
public class OR_Multi_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public readonly ValueArgumentList<ulong4> Operands;

	public OR_Multi_Ulong4()
	{
		Operands = new ValueArgumentList<ulong4>();
	}

	protected override ulong4 Compute(ExecutionContext context)
	{
		// Zero is the identity for OR, so the empty case gives the same result as OR over no set
		// bits.
		if (Operands.Count == 0)
		{
			return ulong4.Zero;
		}
		ulong4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result |= Operands.ReadValue(i, context);
		}
		return result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("XOR", inline: true)]
[NodeOverload("Core.Operators.XOR")]
public class XOR_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong4> B;

	protected override ulong4 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) ^ B.ReadValue(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("XOR", inline: false)]
[NodeOverload("Core.Operators.MultiXOR")]
public class XOR_Multi_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public readonly ValueArgumentList<ulong4> Operands;

	public XOR_Multi_Ulong4()
	{
		Operands = new ValueArgumentList<ulong4>();
	}

	protected override ulong4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return ulong4.Zero;
		}
		ulong4 result = Operands.ReadValue(0, context);
		// After the fold, a bit is set only where an odd number of operands have it set; for
		// example, three operands with the bit set give 1 and two give 0.
		for (int i = 1; i < Operands.Count; i++)
		{
			result ^= Operands.ReadValue(i, context);
		}
		return result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NOT", inline: true)]
[NodeOverload("Core.Operators.NOT")]
public class NOT_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong4> A;

	protected override ulong4 Compute(ExecutionContext context)
	{
		// Inverts every bit of each component, so Zero becomes MaxValue and MaxValue becomes Zero.
		return ~A.ReadValue(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NAND", inline: true)]
[NodeOverload("Core.Operators.NAND")]
public class NAND_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong4> B;

	/// <summary>
	/// Same all-bits-set defaults as AND; with both inputs at their defaults the result is
	/// ~MaxValue, which is zero in every component.
	/// </summary>
	public static ulong4 ADefault => ulong4.MaxValue;

	public static ulong4 BDefault => ulong4.MaxValue;

	protected override ulong4 Compute(ExecutionContext context)
	{
		return ~(A.ReadValue(context) & B.ReadValue(context));
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NAND", inline: false)]
[NodeOverload("Core.Operators.MultiNAND")]
public class NAND_Multi_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public readonly ValueArgumentList<ulong4> Operands;

	public NAND_Multi_Ulong4()
	{
		Operands = new ValueArgumentList<ulong4>();
	}

	protected override ulong4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			// MaxValue equals ~Zero, the inverse of what the multi AND returns for an empty list.
			return ulong4.MaxValue;
		}
		ulong4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result &= Operands.ReadValue(i, context);
		}
		// Inversion happens once, after the whole AND fold, so this computes NOT(a & b & c) rather
		// than a chain of pairwise NANDs; a single operand comes back inverted.
		return ~result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NOR", inline: true)]
[NodeOverload("Core.Operators.NOR")]
public class NOR_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong4> B;

	protected override ulong4 Compute(ExecutionContext context)
	{
		// A bit ends up set only where neither A nor B has it set.
		return ~(A.ReadValue(context) | B.ReadValue(context));
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NOR", inline: false)]
[NodeOverload("Core.Operators.MultiNOR")]
public class NOR_Multi_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public readonly ValueArgumentList<ulong4> Operands;

	public NOR_Multi_Ulong4()
	{
		Operands = new ValueArgumentList<ulong4>();
	}

	protected override ulong4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			// MaxValue equals ~Zero, matching the inverse of the multi OR result for an empty
			// list.
			return ulong4.MaxValue;
		}
		ulong4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result |= Operands.ReadValue(i, context);
		}
		return ~result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("XNOR", inline: true)]
[NodeOverload("Core.Operators.XNOR")]
public class XNOR_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong4> B;

	protected override ulong4 Compute(ExecutionContext context)
	{
		// Sets exactly the bits where A and B agree, so two equal inputs give MaxValue.
		return ~(A.ReadValue(context) ^ B.ReadValue(context));
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("XNOR", inline: false)]
[NodeOverload("Core.Operators.MultiXNOR")]
public class XNOR_Multi_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public readonly ValueArgumentList<ulong4> Operands;

	public XNOR_Multi_Ulong4()
	{
		Operands = new ValueArgumentList<ulong4>();
	}

	protected override ulong4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			// MaxValue equals ~Zero, the inverse of the multi XOR result for an empty list.
			return ulong4.MaxValue;
		}
		ulong4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result ^= Operands.ReadValue(i, context);
		}
		// Only the final XOR result is inverted, so a bit is set where an even number of operands
		// have it set; for example, three operands all set in a bit give 0 there.
		return ~result;
	}
}
