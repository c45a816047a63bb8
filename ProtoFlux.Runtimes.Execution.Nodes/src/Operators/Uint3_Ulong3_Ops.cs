/*
 * Defines ProtoFlux nodes that negate AND, OR and XOR results on uint3 values, and nodes that
 * pack, unpack, do scalar arithmetic on, measure, mask, compare and bitwise-combine ulong3 values.
 * Each function node reads its inputs from the ExecutionContext inside Compute and returns one
 * value, while the unpack node writes three outputs from ComputeOutputs. Variants of one operator
 * carry the same overload key, for example both scalar-and-vector additions use
 * Core.Operators.Add. Each list-based node folds its operands left to right, starting from the
 * first item, and returns a fixed value when the list is empty.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using System;
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;
[NodeCategory("Operators/Boolean")]
[NodeName("NOT", true)]
[NodeOverload("Core.Operators.NOT")]
public class NOT_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public ValueArgument<uint3> A;
	protected override uint3 Compute(ExecutionContext context)
	{
		// Uses the uint3 ~ operator on the single input, so applying this node twice gives back
		// the original value.
		return ~A.ReadValue(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NAND", true)]
[NodeOverload("Core.Operators.NAND")]
public class NAND_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public ValueArgument<uint3> A;
	public ValueArgument<uint3> B;
	/// <summary>
	/// Static defaults of MaxValue for both inputs; if one input holds this value, ANDing it with
	/// the other leaves that other value unchanged before the final negation.
	/// </summary>
	public static uint3 ADefault => uint3.MaxValue;
	public static uint3 BDefault => uint3.MaxValue;

	protected override uint3 Compute(ExecutionContext context)
	{
		// A is read before B because C# evaluates operands left to right; the AND is formed first
		// and then negated, so this is not the same as ~A & ~B.
		return ~(A.ReadValue(context) & B.ReadValue(context));
	}
}
[NodeName("NAND", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiNAND")]
public class NAND_Multi_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public readonly ValueArgumentList<uint3> Operands = new ValueArgumentList<uint3>();

	protected override uint3 Compute(ExecutionContext context)
	{
		// With no operands, MaxValue is returned directly rather than negating anything.
		if (Operands.Count == 0)
		{
			return uint3.MaxValue;
		}
		// The running value is seeded from operand 0 instead of an identity constant, so a single
		// operand yields just ~operand.
		uint3 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			// Every later operand is ANDed into the running value, and the negation is applied
			// once at the end: three operands a, b, c give ~(a & b & c), not a chain of two-input
			// NANDs.
			result &= Operands.ReadValue(i, context);
		}
		return ~result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NOR", true)]
[NodeOverload("Core.Operators.NOR")]
public class NOR_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public ValueArgument<uint3> A;
	public ValueArgument<uint3> B;

	protected override uint3 Compute(ExecutionContext context)
	{
		// Negates the OR of both inputs; with no static defaults declared here, unlike NAND, the
		// inputs have no MaxValue default.
		return ~(A.ReadValue(context) | B.ReadValue(context));
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NOR", false)]
[NodeOverload("Core.Operators.MultiNOR")]
public class NOR_Multi_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public readonly ValueArgumentList<uint3> Operands = new ValueArgumentList<uint3>();

	protected override uint3 Compute(ExecutionContext context)
	{
		// Returns MaxValue when the list is empty, the same empty result as the multi-input NAND
		// above.
		if (Operands.Count == 0)
		{
			return uint3.MaxValue;
		}
		uint3 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result |= Operands.ReadValue(i, context);
		}
		// The single final negation makes this ~(a | b | ...), so adding an operand can only clear
		// bits of the result, never set them.
		return ~result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("XNOR", true)]
[NodeOverload("Core.Operators.XNOR")]
public class XNOR_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public ValueArgument<uint3> A;
	public ValueArgument<uint3> B;

	protected override uint3 Compute(ExecutionContext context)
	{
		// ~(A ^ B) sets a bit exactly where A and B agree, so equal inputs give MaxValue and
		// inputs that differ in every bit give zero.
		return ~(A.ReadValue(context) ^ B.ReadValue(context));
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("XNOR", false)]
[NodeOverload("Core.Operators.MultiXNOR")]
public class XNOR_Multi_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public readonly ValueArgumentList<uint3> Operands = new ValueArgumentList<uint3>();

	protected override uint3 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			// Returns MaxValue when the list is empty.
			return uint3.MaxValue;
		}
		uint3 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			// All operands are XORed first and the result is negated once, which differs from
			// chaining two-input XNORs: for values 1, 1, 1 this gives ~(1 ^ 1 ^ 1) = ~1, whereas
			// ~(~(1 ^ 1) ^ 1) gives 1.
			result ^= Operands.ReadValue(i, context);
		}
		return ~result;
	}
}
[NodeOverload("Core.Operators.Pack3")]
[NodeCategory("Operators/Packing")]
[NodeName("Pack xyz", false)]
public class Pack_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong> X;
	public ValueArgument<ulong> Y;
	public ValueArgument<ulong> Z;
	protected override ulong3 Compute(ExecutionContext context)
	{
		// The three scalars are read in X, Y, Z order and passed to the ulong3 constructor in that
		// same order.
		return new ulong3(X.ReadValue(context), Y.ReadValue(context), Z.ReadValue(context));
	}
}
[NodeCategory("Operators/Packing")]
[NodeName("Unpack xyz", false)]
[NodeOverload("Core.Operators.Unpack3")]
public class Unpack_Ulong3 : VoidNode<ExecutionContext>
{
	public ValueArgument<ulong3> V;
	public readonly ValueOutput<ulong> X;
	public readonly ValueOutput<ulong> Y;
	public readonly ValueOutput<ulong> Z;
	/// <summary>
	/// V is read once into a local so all three outputs come from the same value, even if reading
	/// the argument again could give a different result.
	/// </summary>
	protected override void ComputeOutputs(ExecutionContext context)
	{
		ulong3 val = V.ReadValue(context);
		X.Write(val.x, context);
		Y.Write(val.y, context);
		Z.Write(val.z, context);
	}
	/// <summary>
	/// The outputs are readonly fields, so they can only be created here; each is bound to this
	/// node instance.
	/// </summary>
	public Unpack_Ulong3()
	{
		X = new ValueOutput<ulong>(this);
		Y = new ValueOutput<ulong>(this);
		Z = new ValueOutput<ulong>(this);
	}
}
[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Ulong3_Ulong : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong3> A;
	public ValueArgument<ulong> B;

	protected override ulong3 Compute(ExecutionContext context)
	{
		// Relies on the ulong3 + ulong operator overload; the vector is on the left and the scalar
		// on the right.
		return A.ReadValue(context) + B.ReadValue(context);
	}
}
[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Ulong_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong> A;
	public ValueArgument<ulong3> B;

	protected override ulong3 Compute(ExecutionContext context)
	{
		// Mirror of the node above with the scalar on the left, using the ulong + ulong3 overload.
		return A.ReadValue(context) + B.ReadValue(context);
	}
}
[NodeCategory("Operators")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Ulong3_Ulong : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong3> A;
	public ValueArgument<ulong> B;

	protected override ulong3 Compute(ExecutionContext context)
	{
		// Vector minus scalar; what happens when B is larger than a component is decided by the
		// ulong3 operator, not by this node.
		return A.ReadValue(context) - B.ReadValue(context);
	}
}
[NodeCategory("Operators")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Ulong_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong> A;
	public ValueArgument<ulong3> B;

	protected override ulong3 Compute(ExecutionContext context)
	{
		// Operand order matters here: scalar A minus vector B is a different result from the node
		// above.
		return A.ReadValue(context) - B.ReadValue(context);
	}
}
[NodeCategory("Operators")]
[NodeName("×", true)]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Ulong3_Ulong : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong3> A;
	public ValueArgument<ulong> B;
	/// <summary>
	/// Defaults of One for both inputs, so a node left at its defaults computes One * 1.
	/// </summary>
	public static ulong3 ADefault => ulong3.One;
	public static ulong BDefault => 1uL;

	protected override ulong3 Compute(ExecutionContext context)
	{
		// Uses the ulong3 * ulong overload.
		return A.ReadValue(context) * B.ReadValue(context);
	}
}
[NodeCategory("Operators")]
[NodeName("×", true)]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Ulong_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong> A;
	public ValueArgument<ulong3> B;
	/// <summary>
	/// Mirror of the multiply node above, with a scalar default of 1 and a vector default of One.
	/// </summary>
	public static ulong ADefault => 1uL;
	public static ulong3 BDefault => ulong3.One;

	protected override ulong3 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) * B.ReadValue(context);
	}
}
[NodeCategory("Operators")]
[NodeName("÷", true)]
[NodeOverload("Core.Operators.Div")]
public class Div_Ulong3_Ulong : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong3> A;
	public ValueArgument<ulong> B;
	/// <summary>
	/// Both defaults are one, so an unset divisor divides by 1 and not by zero.
	/// </summary>
	public static ulong3 ADefault => ulong3.One;
	public static ulong BDefault => 1uL;

	protected override ulong3 Compute(ExecutionContext context)
	{
		// Vector divided by scalar through the ulong3 / ulong overload.
		return A.ReadValue(context) / B.ReadValue(context);
	}
}
[NodeCategory("Operators")]
[NodeName("÷", true)]
[NodeOverload("Core.Operators.Div")]
public class Div_Ulong_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong> A;
	public ValueArgument<ulong3> B;
	/// <summary>
	/// Scalar dividend with a vector divisor; the vector default of One again keeps an unset
	/// divisor at one.
	/// </summary>
	public static ulong ADefault => 1uL;
	public static ulong3 BDefault => ulong3.One;

	protected override ulong3 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) / B.ReadValue(context);
	}
}
[NodeCategory("Operators/Vectors")]
[NodeName("|V|", true)]
[NodeOverload("Core.Operators.Magnitude")]
public class Magnitude_Ulong3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<ulong3> A;
	protected override float Compute(ExecutionContext context)
	{
		// Returns the Magnitude property of ulong3 as a float, so the result carries float
		// precision rather than ulong precision.
		return A.ReadValue(context).Magnitude;
	}
}
[NodeCategory("Operators/Vectors")]
[NodeName("|V|<sup>2</sup>", true)]
[NodeOverload("Core.Operators.SqrMagnitude")]
public class SqrMagnitude_Ulong3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<ulong3> A;
	protected override float Compute(ExecutionContext context)
	{
		// Returns SqrMagnitude as a float, which avoids the square root that Magnitude would need.
		return A.ReadValue(context).SqrMagnitude;
	}
}
[NodeCategory("Operators/Vectors")]
[NodeName("⋅<br><size=25%>(dot product)", true)]
[NodeOverload("Core.Operators.Dot")]
public class Dot_Ulong3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<ulong3> A;
	public ValueArgument<ulong3> B;
	protected override float Compute(ExecutionContext context)
	{
		// Both vectors are cast to float3 before the product, so components above 2^24 may not
		// keep their exact value; for (1,2,3) and (4,5,6) the result is 4 + 10 + 18 = 32.
		float3 A = (float3)this.A.ReadValue(context);
		float3 B = (float3)this.B.ReadValue(context);
		// The locals named A and B hide the fields, which is why the fields are reached through
		// this.A and this.B on the lines above.
		return MathX.Dot(in A, in B);
	}
}
[NodeCategory("Operators/Vectors")]
[NodeName("°<br><size=25%>(angle)", true)]
[NodeOverload("Core.Operators.Angle")]
public class Angle_Ulong3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<ulong3> A;
	public ValueArgument<ulong3> B;
	protected override float Compute(ExecutionContext context)
	{
		float3 A = (float3)this.A.ReadValue(context);
		float3 B = (float3)this.B.ReadValue(context);
		// The angle is computed on the float3 casts by MathX.Angle, so it shares the precision
		// limits noted for the dot product.
		return MathX.Angle(in A, in B);
	}
}
[NodeName("Mask", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mask")]
public class Mask_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong3> OnTrue;
	public ValueArgument<ulong3> OnFalse;
	public ValueArgument<Elements.Core.bool3> Mask;
	protected override ulong3 Compute(ExecutionContext context)
	{
		// OnTrue is evaluated first as the receiver, then Mask, then OnFalse, following C#
		// left-to-right evaluation; the choice between the two vectors is made by the ulong3 Mask
		// method.
		return OnTrue.ReadValue(context).Mask(Mask.ReadValue(context), OnFalse.ReadValue(context));
	}
}
[NodeCategory("Operators")]
[NodeName("<", true)]
[NodeOverload("Core.Operators.LessThan")]
public class LessThan_Ulong3 : ValueFunctionNode<ExecutionContext, Elements.Core.bool3>
{
	public ValueArgument<ulong3> A;
	public ValueArgument<ulong3> B;
	protected override Elements.Core.bool3 Compute(ExecutionContext context)
	{
		// The ulong3 < operator returns a bool3, one flag per axis, rather than a single bool.
		return A.ReadValue(context) < B.ReadValue(context);
	}
}
[NodeCategory("Operators")]
[NodeName(">", true)]
[NodeOverload("Core.Operators.GreaterThan")]
public class GreaterThan_Ulong3 : ValueFunctionNode<ExecutionContext, Elements.Core.bool3>
{
	public ValueArgument<ulong3> A;
	public ValueArgument<ulong3> B;
	protected override Elements.Core.bool3 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) > B.ReadValue(context);
	}
}
[NodeOverload("Core.Operators.LessOrEqual")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Ulong3")]
[NodeName("≤", true)]
[NodeCategory("Operators")]
public class LessOrEqual_Ulong3 : ValueFunctionNode<ExecutionContext, Elements.Core.bool3>
{
	public ValueArgument<ulong3> A;
	public ValueArgument<ulong3> B;
	protected override Elements.Core.bool3 Compute(ExecutionContext context)
	{
		// Uses the ulong3 <= operator, which also yields a bool3.
		return A.ReadValue(context) <= B.ReadValue(context);
	}
}
[NodeOverload("Core.Operators.GreaterOrEqual")]
[NodeName("≥", true)]
[NodeCategory("Operators")]
public class GreaterOrEqual_Ulong3 : ValueFunctionNode<ExecutionContext, Elements.Core.bool3>
{
	public ValueArgument<ulong3> A;
	public ValueArgument<ulong3> B;
	protected override Elements.Core.bool3 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) >= B.ReadValue(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("AND", true)]
[NodeOverload("Core.Operators.AND")]
public class AND_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong3> A;
	public ValueArgument<ulong3> B;
	/// <summary>
	/// MaxValue defaults mean that an input holding its default leaves the other input unchanged
	/// under AND.
	/// </summary>
	public static ulong3 ADefault => ulong3.MaxValue;
	public static ulong3 BDefault => ulong3.MaxValue;

	protected override ulong3 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) & B.ReadValue(context);
	}
}
[NodeName("AND", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiAND")]
public class AND_Multi_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public readonly ValueArgumentList<ulong3> Operands = new ValueArgumentList<ulong3>();
	/// <summary>
	/// Static default of MaxValue for the operand list, declared alongside the list.
	/// </summary>
	public static ulong3 OperandsDefault => ulong3.MaxValue;

	protected override ulong3 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			// An empty list returns Zero.
			return ulong3.Zero;
		}
		ulong3 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			// Each further operand is ANDed into the value seeded from operand 0, so the result
			// can only lose set bits as operands are added.
			result &= Operands.ReadValue(i, context);
		}
		return result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("OR", true)]
[NodeOverload("Core.Operators.OR")]
public class OR_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong3> A;
	public ValueArgument<ulong3> B;

	protected override ulong3 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) | B.ReadValue(context);
	}
}
[NodeName("OR", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiOR")]
public class OR_Multi_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public readonly ValueArgumentList<ulong3> Operands = new ValueArgumentList<ulong3>();

	protected override ulong3 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			// An empty list returns Zero, which is also the value that leaves an OR unchanged.
			return ulong3.Zero;
		}
		ulong3 result = Operands.ReadValue(0, context);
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
public class XOR_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong3> A;
	public ValueArgument<ulong3> B;

	protected override ulong3 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) ^ B.ReadValue(context);
	}
}
[NodeName("XOR", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiXOR")]
public class XOR_Multi_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public readonly ValueArgumentList<ulong3> Operands = new ValueArgumentList<ulong3>();

	protected override ulong3 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return ulong3.Zero;
		}
		ulong3 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			// XOR is applied cumulatively, so a value that appears an even number of times in the
			// list cancels itself out.
			result ^= Operands.ReadValue(i, context);
		}
		return result;
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NOT", true)]
[NodeOverload("Core.Operators.NOT")]
public class NOT_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong3> A;
	protected override ulong3 Compute(ExecutionContext context)
	{
		// Uses the ulong3 ~ operator on the single input.
		return ~A.ReadValue(context);
	}
}
[NodeCategory("Operators/Boolean")]
[NodeName("NAND", true)]
[NodeOverload("Core.Operators.NAND")]
public class NAND_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong3> A;
	public ValueArgument<ulong3> B;
	public static ulong3 ADefault => ulong3.MaxValue;
	public static ulong3 BDefault => ulong3.MaxValue;

	protected override ulong3 Compute(ExecutionContext context)
	{
		// Same shape as the uint3 NAND: the AND is formed first, then negated once.
		return ~(A.ReadValue(context) & B.ReadValue(context));
	}
}
[NodeName("NAND", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiNAND")]
public class NAND_Multi_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public readonly ValueArgumentList<ulong3> Operands = new ValueArgumentList<ulong3>();

	protected override ulong3 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			// An empty list returns MaxValue, matching the uint3 multi-input NAND.
			return ulong3.MaxValue;
		}
		ulong3 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result &= Operands.ReadValue(i, context);
		}
		// One negation after the full AND, so for operands a, b, c the result is ~(a & b & c).
		return ~result;
	}
}
