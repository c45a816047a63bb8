using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Boolean")]
[NodeName("AND", true)]
[NodeOverload("Core.Operators.AND")]
public class AND_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int4> A;

	public ValueArgument<int4> B;

	/// <summary>
	/// All bits set in every component is the identity for AND, so an unconnected input leaves the
	/// other operand unchanged.
	/// </summary>
	public static int4 ADefault => ~int4.Zero;

	public static int4 BDefault => ~int4.Zero;

	protected override int4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) & B.Evaluate(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("AND", false)]
[NodeOverload("Core.Operators.MultiAND")]
public class AND_Multi_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public readonly ValueArgumentList<int4> Operands;

	/// <summary>
	/// Each unconnected operand in the list defaults to all bits set, so it does not clear any bits
	/// of the result.
	/// </summary>
	public static int4 OperandsDefault => ~int4.Zero;

	public AND_Multi_Int4()
	{
		Operands = new ValueArgumentList<int4>();
	}

	protected override int4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return int4.Zero;
		}
		int4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result &= Operands.ReadValue(i, context);
		}
		return result;
	}
}
/// <summary>
/// OR, XOR, NOR and XNOR declare no defaults, so unconnected inputs take the type's default value.
/// </summary>
[NodeCategory("Operators/Boolean")]
[NodeName("OR", true)]
[NodeOverload("Core.Operators.OR")]
public class OR_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int4> A;

	public ValueArgument<int4> B;

	protected override int4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) | B.Evaluate(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("OR", false)]
[NodeOverload("Core.Operators.MultiOR")]
public class OR_Multi_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public readonly ValueArgumentList<int4> Operands;

	public OR_Multi_Int4()
	{
		Operands = new ValueArgumentList<int4>();
	}

	protected override int4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return int4.Zero;
		}
		int4 result = Operands.ReadValue(0, context);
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
public class XOR_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int4> A;

	public ValueArgument<int4> B;

	protected override int4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) ^ B.Evaluate(context);
	}
}
[NodeName("XOR", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiXOR")]
public class XOR_Multi_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public readonly ValueArgumentList<int4> Operands;

	public XOR_Multi_Int4()
	{
		Operands = new ValueArgumentList<int4>();
	}

	protected override int4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return int4.Zero;
		}
		int4 result = Operands.ReadValue(0, context);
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
public class NOT_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int4> A;

	protected override int4 Compute(ExecutionContext context)
	{
		int4 value = A.Evaluate(context);
		// Bitwise complement per component, so NOT of 0 is -1 and NOT of 5 is -6 in two's
		// complement.
		return ~value;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NAND", true)]
[NodeOverload("Core.Operators.NAND")]
public class NAND_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int4> A;

	public ValueArgument<int4> B;

	/// <summary>
	/// NAND uses the same all-bits-set defaults as AND, so with one input connected it acts as NOT
	/// of that input.
	/// </summary>
	public static int4 ADefault => ~int4.Zero;

	public static int4 BDefault => ~int4.Zero;

	protected override int4 Compute(ExecutionContext context)
	{
		return ~(A.Evaluate(context) & B.Evaluate(context));
	}
}
/// <summary>
/// The multi-input forms take any number of operands through a list filled in the constructor; the
/// list field is readonly so the node always keeps the same list.
/// </summary>
[NodeName("NAND", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiNAND")]
public class NAND_Multi_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public readonly ValueArgumentList<int4> Operands;

	public NAND_Multi_Int4()
	{
		Operands = new ValueArgumentList<int4>();
	}

	protected override int4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return ~int4.Zero;
		}
		int4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result &= Operands.ReadValue(i, context);
		}
		return ~result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NOR", true)]
[NodeOverload("Core.Operators.NOR")]
public class NOR_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int4> A;

	public ValueArgument<int4> B;

	protected override int4 Compute(ExecutionContext context)
	{
		return ~(A.Evaluate(context) | B.Evaluate(context));
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NOR", false)]
[NodeOverload("Core.Operators.MultiNOR")]
public class NOR_Multi_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public readonly ValueArgumentList<int4> Operands;

	public NOR_Multi_Int4()
	{
		Operands = new ValueArgumentList<int4>();
	}

	protected override int4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return ~int4.Zero;
		}
		int4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result |= Operands.ReadValue(i, context);
		}
		return ~result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("XNOR", true)]
[NodeOverload("Core.Operators.XNOR")]
public class XNOR_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int4> A;

	public ValueArgument<int4> B;

	protected override int4 Compute(ExecutionContext context)
	{
		return ~(A.Evaluate(context) ^ B.Evaluate(context));
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("XNOR", false)]
[NodeOverload("Core.Operators.MultiXNOR")]
public class XNOR_Multi_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public readonly ValueArgumentList<int4> Operands;

	public XNOR_Multi_Int4()
	{
		Operands = new ValueArgumentList<int4>();
	}

	protected override int4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return ~int4.Zero;
		}
		int4 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result ^= Operands.ReadValue(i, context);
		}
		return ~result;
	}
}
