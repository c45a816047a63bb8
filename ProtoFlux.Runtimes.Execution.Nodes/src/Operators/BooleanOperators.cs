/*
 * Defines the boolean-vector nodes of the operator set: reductions that turn one bool3 into a
 * single bool, two-input gates over bool3, variable-length versions of those gates, and shifts of
 * a bool3 by an integer. Every node derives from ValueFunctionNode and computes its output in
 * Compute by evaluating its arguments against the supplied ExecutionContext and applying a bool3
 * operator or method. The multi-input nodes fold their Operands list left to right from index 0
 * and return a fixed value when the list is empty. No node keeps state between calls.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Reduces V to one bool through bool3.All(); the Any, None and Xor nodes below follow the same
/// shape with a different bool3 method.
/// </summary>
[NodeCategory("Operators/Bool Vectors")]
[NodeName("All", true)]
[NodeOverload("Core.Operators.Bool.All")]
public class All_Bool3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<bool3> V;

	protected override bool Compute(ExecutionContext context)
	{
		return V.Evaluate(context).All();
	}
}
[NodeCategory("Operators/Bool Vectors")]
[NodeName("Any", true)]
[NodeOverload("Core.Operators.Bool.Any")]
public class Any_Bool3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<bool3> V;

	protected override bool Compute(ExecutionContext context)
	{
		return V.Evaluate(context).Any();
	}
}
[NodeCategory("Operators/Bool Vectors")]
[NodeName("None", true)]
[NodeOverload("Core.Operators.Bool.None")]
public class None_Bool3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<bool3> V;

	protected override bool Compute(ExecutionContext context)
	{
		return V.Evaluate(context).None();
	}
}
/// <summary>
/// Its overload key is Core.Operators.Bool.XorElements, distinct from the Core.Operators.XOR key
/// used by the bool3-returning XOR_Bool3 further down.
/// </summary>
[NodeName("Xor", true)]
[NodeCategory("Operators/Bool Vectors")]
[NodeOverload("Core.Operators.Bool.XorElements")]
public class XorElements_Bool3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<bool3> V;

	protected override bool Compute(ExecutionContext context)
	{
		return V.Evaluate(context).XOR();
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("AND", true)]
[NodeOverload("Core.Operators.AND")]
public class AND_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<bool3> A;

	public ValueArgument<bool3> B;

	/// <summary>
	/// Default values for A and B are both bool3.True; among the two-input gates only AND and NAND
	/// declare such defaults.
	/// </summary>
	public static bool3 ADefault => bool3.True;

	public static bool3 BDefault => bool3.True;

	protected override bool3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) & B.Evaluate(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("AND", false)]
[NodeOverload("Core.Operators.MultiAND")]
public class AND_Multi_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public readonly ValueArgumentList<bool3> Operands;

	/// <summary>
	/// OperandsDefault is bool3.True, but an empty Operands list does not use it: Compute returns
	/// bool3.False for zero operands.
	/// </summary>
	public static bool3 OperandsDefault => bool3.True;

	/// <summary>
	/// Operands is readonly, so the list created here is the only instance the field can ever hold.
	/// </summary>
	public AND_Multi_Bool3()
	{
		Operands = new ValueArgumentList<bool3>();
	}

	protected override bool3 Compute(ExecutionContext context)
	{
		// Zero operands yield bool3.False rather than reading index 0, which would not exist.
		if (Operands.Count == 0)
		{
			return bool3.False;
		}
		// Seed with the first operand and fold the rest in order; with operands a, b, c the result
		// is (a & b) & c, and with one operand it is that operand unchanged.
		bool3 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result &= Operands.ReadValue(i, context);
		}
		return result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("OR", true)]
[NodeOverload("Core.Operators.OR")]
public class OR_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<bool3> A;

	public ValueArgument<bool3> B;

	protected override bool3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) | B.Evaluate(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("OR", false)]
[NodeOverload("Core.Operators.MultiOR")]
public class OR_Multi_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public readonly ValueArgumentList<bool3> Operands;

	public OR_Multi_Bool3()
	{
		Operands = new ValueArgumentList<bool3>();
	}

	protected override bool3 Compute(ExecutionContext context)
	{
		// An empty list gives bool3.False, as in multi-AND.
		if (Operands.Count == 0)
		{
			return bool3.False;
		}
		// Same left fold as multi-AND with | in place of &; each operand is evaluated exactly once
		// per Compute call.
		bool3 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result |= Operands.ReadValue(i, context);
		}
		return result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("XOR", true)]
[NodeOverload("Core.Operators.XOR")]
public class XOR_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<bool3> A;

	public ValueArgument<bool3> B;

	protected override bool3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) ^ B.Evaluate(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("XOR", false)]
[NodeOverload("Core.Operators.MultiXOR")]
public class XOR_Multi_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public readonly ValueArgumentList<bool3> Operands;

	public XOR_Multi_Bool3()
	{
		Operands = new ValueArgumentList<bool3>();
	}

	protected override bool3 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return bool3.False;
		}
		// Two operands give a ^ b, the same as XOR_Bool3; any further operand is XORed into that
		// running result.
		bool3 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result ^= Operands.ReadValue(i, context);
		}
		return result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NOT", true)]
[NodeOverload("Core.Operators.NOT")]
public class NOT_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<bool3> A;

	protected override bool3 Compute(ExecutionContext context)
	{
		return !A.Evaluate(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NAND", true)]
[NodeOverload("Core.Operators.NAND")]
public class NAND_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<bool3> A;

	public ValueArgument<bool3> B;

	public static bool3 ADefault => bool3.True;

	public static bool3 BDefault => bool3.True;

	protected override bool3 Compute(ExecutionContext context)
	{
		return !(A.Evaluate(context) & B.Evaluate(context));
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NAND", false)]
[NodeOverload("Core.Operators.MultiNAND")]
public class NAND_Multi_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public readonly ValueArgumentList<bool3> Operands;

	public NAND_Multi_Bool3()
	{
		Operands = new ValueArgumentList<bool3>();
	}

	protected override bool3 Compute(ExecutionContext context)
	{
		// The inverted gates return bool3.True for an empty list, the negation of the False their
		// non-inverted counterparts return.
		if (Operands.Count == 0)
		{
			return bool3.True;
		}
		// The AND fold runs to the end and is inverted only once, so operands a, b give !(a & b),
		// matching NAND_Bool3, and a, b, c give !((a & b) & c).
		bool3 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result &= Operands.ReadValue(i, context);
		}
		return !result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NOR", true)]
[NodeOverload("Core.Operators.NOR")]
public class NOR_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<bool3> A;

	public ValueArgument<bool3> B;

	protected override bool3 Compute(ExecutionContext context)
	{
		return !(A.Evaluate(context) | B.Evaluate(context));
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NOR", false)]
[NodeOverload("Core.Operators.MultiNOR")]
public class NOR_Multi_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public readonly ValueArgumentList<bool3> Operands;

	public NOR_Multi_Bool3()
	{
		Operands = new ValueArgumentList<bool3>();
	}

	protected override bool3 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return bool3.True;
		}
		// Inversion happens once after the OR fold, so a single operand a gives !a, the same as
		// NOT_Bool3.
		bool3 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result |= Operands.ReadValue(i, context);
		}
		return !result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("XNOR", true)]
[NodeOverload("Core.Operators.XNOR")]
public class XNOR_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<bool3> A;

	public ValueArgument<bool3> B;

	protected override bool3 Compute(ExecutionContext context)
	{
		return !(A.Evaluate(context) ^ B.Evaluate(context));
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("XNOR", false)]
[NodeOverload("Core.Operators.MultiXNOR")]
public class XNOR_Multi_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public readonly ValueArgumentList<bool3> Operands;

	public XNOR_Multi_Bool3()
	{
		Operands = new ValueArgumentList<bool3>();
	}

	protected override bool3 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return bool3.True;
		}
		// XOR fold followed by a single inversion: a, b, c give !((a ^ b) ^ c), not XNOR applied
		// pair by pair.
		bool3 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result ^= Operands.ReadValue(i, context);
		}
		return !result;
	}
}
/// <summary>
/// Shifts A by the integer Shift using bool3's own shift operator; ShiftRight_Bool3 below uses
/// &gt;&gt; the same way, and Shift is passed through with no range check here.
/// </summary>
[NodeCategory("Operators/Boolean")]
[NodeName("<<", true)]
[NodeOverload("Core.Operators.ShiftLeft")]
public class ShiftLeft_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<bool3> A;

	public ValueArgument<int> Shift;

	protected override bool3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) << Shift.Evaluate(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName(">>", true)]
[NodeOverload("Core.Operators.ShiftRight")]
public class ShiftRight_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<bool3> A;

	public ValueArgument<int> Shift;

	protected override bool3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) >> Shift.Evaluate(context);
	}
}
