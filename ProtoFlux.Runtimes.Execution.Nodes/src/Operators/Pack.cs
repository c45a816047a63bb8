/*
 * Builds, splits and combines bool2 values as graph nodes. Pack and Unpack move components between
 * two bool inputs and a bool2, and the Bool Vectors nodes reduce a bool2 to one bool. The Boolean
 * nodes apply component-wise logic, shifts and rotations through bool2's operators and MathX.
 * Two-input nodes evaluate A before B. The Multi nodes read their ValueArgumentList in index
 * order, seeding from operand 0 and folding in the rest, and each returns a fixed answer for an
 * empty list.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

using System;
using System.Linq;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

//packing
[NodeOverload("Core.Operators.Pack2")]
[NodeName("Pack xy", false)]
[NodeCategory("Operators/Packing")]
public class Pack_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<bool> X;

	public ValueArgument<bool> Y;

	protected override bool2 Compute(ExecutionContext context)
	{
		// X becomes the first component and Y the second, so X=true, Y=false gives (true,false).
		return new bool2(X.Evaluate(context), Y.Evaluate(context));
	}
}

[NodeCategory("Operators/Packing")]
[NodeName("Unpack xy", false)]
[NodeOverload("Core.Operators.Unpack2")]
public class Unpack_Bool2 : VoidNode<ExecutionContext>
{
	public ValueArgument<bool2> V;

	public readonly ValueOutput<bool> X;

	public readonly ValueOutput<bool> Y;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// V is evaluated once and both outputs are written from that one value, so X and Y always
		// come from the same bool2.
		bool2 num = V.Evaluate(context);
		X.Write(num.x, context);
		Y.Write(num.y, context);
	}

	/// <summary>
	/// The outputs are readonly, so they can only be created here, and each is bound to this node
	/// by passing this.
	/// </summary>
	public Unpack_Bool2()
	{
		X = new ValueOutput<bool>(this);
		Y = new ValueOutput<bool>(this);
	}
}

[NodeName("All", true)]
[NodeCategory("Operators/Bool Vectors")]
[NodeOverload("Core.Operators.Bool.All")]
public class All_Bool2 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<bool2> V;

	protected override bool Compute(ExecutionContext context)
	{
		// The reduction is done by the call on the evaluated bool2; this node only forwards its
		// result, as do the Any, None and Xor nodes that follow.
		return V.Evaluate(context).All();
	}
}

[NodeName("Any", true)]
[NodeCategory("Operators/Bool Vectors")]
[NodeOverload("Core.Operators.Bool.Any")]
public class Any_Bool2 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<bool2> V;

	protected override bool Compute(ExecutionContext context)
	{
		return V.Evaluate(context).Any();
	}
}

[NodeName("None", true)]
[NodeCategory("Operators/Bool Vectors")]
[NodeOverload("Core.Operators.Bool.None")]
public class None_Bool2 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<bool2> V;

	protected override bool Compute(ExecutionContext context)
	{
		return V.Evaluate(context).None();
	}
}

[NodeOverload("Core.Operators.Bool.XorElements")]
[NodeName("Xor", true)]
[NodeCategory("Operators/Bool Vectors")]
public class XorElements_Bool2 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<bool2> V;

	protected override bool Compute(ExecutionContext context)
	{
		return V.Evaluate(context).XOR();
	}
}

/// <summary>
/// Component-wise AND of two bool2 values.
/// </summary>
[NodeOverload("Core.Operators.AND")]
[NodeCategory("Operators/Boolean")]
[NodeName("AND", true)]
public class AND_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	/// <summary>
	/// True is neutral for &amp;: True &amp; (true,false) gives (true,false).
	/// </summary>
	public static bool2 ADefault => bool2.True;

	public static bool2 BDefault => bool2.True;

	public ValueArgument<bool2> A;

	public ValueArgument<bool2> B;

	protected override bool2 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) & B.Evaluate(context);
	}
}

[NodeName("AND", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiAND")]
public class AND_Multi_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	/// <summary>
	/// Named after the Operands list; True is the neutral value for the &amp; fold below.
	/// </summary>
	public static bool2 OperandsDefault => bool2.True;

	public readonly ValueArgumentList<bool2> Operands = new ValueArgumentList<bool2>();

	protected override bool2 Compute(ExecutionContext context)
	{
		// With no operands the result is (false,false).
		if (Operands.Count == 0)
		{
			return bool2.False;
		}
		// Operand 0 seeds the result and the loop starts at 1, so a single operand is returned
		// unchanged.
		bool2 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			// Each operand is read once, in index order; (true,true) & (true,false) & (false,true)
			// gives (false,false).
			result &= Operands.ReadValue(i, context);
		}
		return result;
	}
}

[NodeOverload("Core.Operators.OR")]
[NodeCategory("Operators/Boolean")]
[NodeName("OR", true)]
public class OR_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<bool2> A;

	public ValueArgument<bool2> B;

	protected override bool2 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) | B.Evaluate(context);
	}
}

[NodeOverload("Core.Operators.MultiOR")]
[NodeCategory("Operators/Boolean")]
[NodeName("OR", false)]
public class OR_Multi_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public readonly ValueArgumentList<bool2> Operands = new ValueArgumentList<bool2>();

	protected override bool2 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return bool2.False;
		}
		bool2 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			// A component becomes true as soon as any operand has it true: (false,false) |
			// (true,false) gives (true,false).
			result |= Operands.ReadValue(i, context);
		}
		return result;
	}
}

[NodeOverload("Core.Operators.XOR")]
[NodeCategory("Operators/Boolean")]
[NodeName("XOR", true)]
public class XOR_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<bool2> A;

	public ValueArgument<bool2> B;

	protected override bool2 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) ^ B.Evaluate(context);
	}
}

[NodeOverload("Core.Operators.MultiXOR")]
[NodeName("XOR", false)]
[NodeCategory("Operators/Boolean")]
public class XOR_Multi_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public readonly ValueArgumentList<bool2> Operands = new ValueArgumentList<bool2>();

	protected override bool2 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return bool2.False;
		}
		bool2 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			// Chained XOR leaves a component true when an odd number of operands have it true:
			// (true,false) ^ (true,true) ^ (false,true) gives (false,false).
			result ^= Operands.ReadValue(i, context);
		}
		return result;
	}
}

[NodeOverload("Core.Operators.NOT")]
[NodeCategory("Operators/Boolean")]
[NodeName("NOT", true)]
public class NOT_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<bool2> A;

	protected override bool2 Compute(ExecutionContext context)
	{
		return !A.Evaluate(context);
	}
}

[NodeOverload("Core.Operators.NAND")]
[NodeCategory("Operators/Boolean")]
[NodeName("NAND", true)]
public class NAND_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public static bool2 ADefault => bool2.True;

	public static bool2 BDefault => bool2.True;

	public ValueArgument<bool2> A;

	public ValueArgument<bool2> B;

	protected override bool2 Compute(ExecutionContext context)
	{
		// The AND is taken first and then negated, so (true,true) with (true,true) gives
		// (false,false), and any false input component gives true in that slot.
		return !(A.Evaluate(context) & B.Evaluate(context));
	}
}

[NodeName("NAND", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiNAND")]
public class NAND_Multi_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public readonly ValueArgumentList<bool2> Operands = new ValueArgumentList<bool2>();

	protected override bool2 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			// An empty list gives (true,true), the negation of the (false,false) that MultiAND
			// returns with no operands.
			return bool2.True;
		}
		bool2 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result &= Operands.ReadValue(i, context);
		}
		// Negation happens once, after the whole fold, so this is NOT of the AND of all operands,
		// not a chain of pairwise NANDs.
		return !result;
	}
}

[NodeOverload("Core.Operators.NOR")]
[NodeCategory("Operators/Boolean")]
[NodeName("NOR", true)]
public class NOR_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<bool2> A;

	public ValueArgument<bool2> B;

	protected override bool2 Compute(ExecutionContext context)
	{
		return !(A.Evaluate(context) | B.Evaluate(context));
	}
}

[NodeOverload("Core.Operators.MultiNOR")]
[NodeCategory("Operators/Boolean")]
[NodeName("NOR", false)]
public class NOR_Multi_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public readonly ValueArgumentList<bool2> Operands = new ValueArgumentList<bool2>();

	protected override bool2 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			// An empty list gives (true,true), the negation of MultiOR's empty result.
			return bool2.True;
		}
		bool2 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result |= Operands.ReadValue(i, context);
		}
		// Only components that are false in every operand come out true.
		return !result;
	}
}

[NodeOverload("Core.Operators.XNOR")]
[NodeName("XNOR", true)]
[NodeCategory("Operators/Boolean")]
public class XNOR_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<bool2> A;

	public ValueArgument<bool2> B;

	protected override bool2 Compute(ExecutionContext context)
	{
		return !(A.Evaluate(context) ^ B.Evaluate(context));
	}
}

[NodeOverload("Core.Operators.MultiXNOR")]
[NodeCategory("Operators/Boolean")]
[NodeName("XNOR", false)]
public class XNOR_Multi_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public readonly ValueArgumentList<bool2> Operands = new ValueArgumentList<bool2>();

	protected override bool2 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			// An empty list gives (true,true), the negation of MultiXOR's empty result.
			return bool2.True;
		}
		bool2 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result ^= Operands.ReadValue(i, context);
		}
		// A component comes out true when an even number of operands, zero included, have it true:
		// (true,false) and (true,false) give (true,true).
		return !result;
	}
}

[NodeOverload("Core.Operators.ShiftLeft")]
[NodeCategory("Operators/Boolean")]
[NodeName("<<", true)]
public class ShiftLeft_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<bool2> A;

	public ValueArgument<int> Shift;

	protected override bool2 Compute(ExecutionContext context)
	{
		// The shift amount goes straight to bool2's << operator with no range check here.
		return A.Evaluate(context) << Shift.Evaluate(context);
	}
}

[NodeOverload("Core.Operators.ShiftRight")]
[NodeCategory("Operators/Boolean")]
[NodeName(">>", true)]
public class ShiftRight_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<bool2> A;

	public ValueArgument<int> Shift;

	protected override bool2 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) >> Shift.Evaluate(context);
	}
}

[NodeName("ROL", true)]
[NodeOverload("Core.Operators.RotateLeft")]
[NodeCategory("Operators/Boolean")]
public class RotateLeft_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<bool2> A;

	public ValueArgument<int> Rotate;

	protected override bool2 Compute(ExecutionContext context)
	{
		// Rotation is done by MathX.RotateLeft; the count is forwarded unchanged, negative values
		// included.
		return MathX.RotateLeft(A.Evaluate(context), Rotate.Evaluate(context));
	}
}

[NodeOverload("Core.Operators.RotateRight")]
[NodeName("ROR", true)]
[NodeCategory("Operators/Boolean")]
public class RotateRight_Bool2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<bool2> A;

	public ValueArgument<int> Rotate;

	protected override bool2 Compute(ExecutionContext context)
	{
		// Mirror of the left rotation, delegated to MathX.RotateRight with the count unchanged.
		return MathX.RotateRight(A.Evaluate(context), Rotate.Evaluate(context));
	}
}
