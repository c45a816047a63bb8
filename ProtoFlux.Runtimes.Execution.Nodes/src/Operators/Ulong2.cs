/*
 * Defines ProtoFlux value nodes for two-component unsigned 64-bit vectors, plus a uint2 XNOR pair
 * and an sbyte2 packer. The nodes cover packing and unpacking, arithmetic between a vector and a
 * scalar, float-valued vector measures, masked selection, component comparisons that yield bool2,
 * and bitwise logic in two-input and variable-input forms. Each node reads its inputs by position
 * from the execution context inside Compute, or inside ComputeOutputs for the unpacker. It then
 * returns or writes its result and keeps no state between evaluations. The variable-input nodes
 * fold their operand list left to right, seeded from the first element, and return a fixed value
 * when the list is empty.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using System;
using System.Linq;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// XNOR of two uint2s
/// </summary>
[NodeName("XNOR", true)]
[NodeOverload("Core.Operators.XNOR")]
[NodeCategory("Operators/Boolean")]
public class XNOR_Uint2 : ValueFunctionNode<ExecutionContext, uint2>
{
    public ValueArgument<uint2> A;
    public ValueArgument<uint2> B;

    protected override uint2 Compute(ExecutionContext context)
    {
        // A result bit is 1 where the two inputs agree and 0 where they differ, across all 32 bits
        // of each component. For example, x components 12 (1100) and 10 (1010) XOR to 6, and the
        // complement is 4294967289, so high bits that were zero in both inputs come out set.
        return ~(0.ReadValue<uint2>(context) ^ 1.ReadValue<uint2>(context));
    }
}

/// <summary>
/// XNOR of a variable number of uint2s
/// </summary>
[NodeName("XNOR", false)]
[NodeOverload("Core.Operators.MultiXNOR")]
[NodeCategory("Operators/Boolean")]
public class XNOR_Multi_Uint2 : ValueFunctionNode<ExecutionContext, uint2>
{
    public readonly ValueArgumentList<uint2> Operands = new ValueArgumentList<uint2>();

    /// <summary>
    /// Computes the complement of the XOR of all operands, so a result bit is set when an even
    /// number of operands have that bit set. With two operands this matches the two-input XNOR;
    /// with three it yields ~(a ^ b ^ c).
    /// </summary>
    protected override uint2 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            // An empty list returns all bits set, the same value as complementing an XOR taken
            // over nothing.
            return uint2.MaxValue;
        }
        // The first operand seeds the accumulator, so the loop starts at index 1; a single operand
        // gives just its complement.
        uint2 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result ^= Operands.ReadValue(i, context);
        }
        return ~result;
    }
}

/// <summary>
/// Packs the two give inputs into a single ulong2 vector
/// </summary>
[NodeOverload("Core.Operators.Pack2")]
[NodeName("Pack xy", false)]
[NodeCategory("Operators/Packing")]
public class Pack_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong> X;
    public ValueArgument<ulong> Y;

    protected override ulong2 Compute(ExecutionContext context)
    {
        // Positions 0 and 1 line up with X and Y as declared and become the x and y components of
        // the new vector.
        return new ulong2(
            0.ReadValue<ulong>(context),
            1.ReadValue<ulong>(context));
    }
}

/// <summary>
/// Unpacks the component values of ulong2
/// </summary>
[NodeName("Unpack xy", false)]
[NodeCategory("Operators/Packing")]
[NodeOverload("Core.Operators.Unpack2")]
public class Unpack_Ulong2 : VoidNode<ExecutionContext>
{
    public ValueArgument<ulong2> V;

    /// <summary>
    /// These outputs are readonly, so they are created in the constructor with this node as owner,
    /// not in ComputeOutputs.
    /// </summary>
    public readonly ValueOutput<ulong> X;
    public readonly ValueOutput<ulong> Y;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        // The vector is read once and both outputs are written from that single read, so X and Y
        // always describe the same input value.
        ulong2 val = 0.ReadValue<ulong2>(context);
        X.Write(val.x, context);
        Y.Write(val.y, context);
    }

    public Unpack_Ulong2()
    {
        X = new ValueOutput<ulong>(this);
        Y = new ValueOutput<ulong>(this);
    }
}

/// <summary>
/// Adds a ulong to a ulong2
/// </summary>
[NodeName("+", true)]
[NodeOverload("Core.Operators.Add")]
[NodeCategory("Operators")]
public class Add_Ulong2_Ulong : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong> B;

    protected override ulong2 Compute(ExecutionContext context)
    {
        // Uses the ulong2-with-ulong operator from Elements.Core, with the vector A read at
        // position 0 and the scalar B at position 1.
        return 0.ReadValue<ulong2>(context) + 1.ReadValue<ulong>(context);
    }
}
/// <summary>
/// Adds a ulong2 to a ulong
/// </summary>
[NodeName("+", true)]
[NodeOverload("Core.Operators.Add")]
[NodeCategory("Operators")]
public class Add_Ulong_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong> A;
    public ValueArgument<ulong2> B;

    protected override ulong2 Compute(ExecutionContext context)
    {
        // Here the scalar is the left operand and the vector the right, the reverse of the node
        // above.
        return 0.ReadValue<ulong>(context) + 1.ReadValue<ulong2>(context);
    }
}

/// <summary>
/// Subtracts a ulong from a ulong2
/// </summary>
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
[NodeCategory("Operators")]
public class Sub_Ulong2_Ulong : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong> B;

    protected override ulong2 Compute(ExecutionContext context)
    {
        // The vector is the left operand here; the next node swaps the roles so the scalar comes
        // first.
        return 0.ReadValue<ulong2>(context) - 1.ReadValue<ulong>(context);
    }
}

/// <summary>
/// Subtracts a ulong2 from a ulong
/// </summary>
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
[NodeCategory("Operators")]
public class Sub_Ulong_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong> A;
    public ValueArgument<ulong2> B;

    protected override ulong2 Compute(ExecutionContext context)
    {
        // The scalar A is the left operand and the vector B the right, so the order differs from
        // Sub_Ulong2_Ulong and the results are not interchangeable.
        return 0.ReadValue<ulong>(context) - 1.ReadValue<ulong2>(context);
    }
}

/// <summary>
/// Multiplies a ulong2 by a ulong
/// </summary>
[NodeName("×", true)]
[NodeOverload("Core.Operators.Mul")]
[NodeCategory("Operators")]
public class Mul_Ulong2_Ulong : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong> B;

    /// <summary>
    /// Both defaults are one, a neutral factor. If B holds its default of 1UL, an A of (5, 7)
    /// yields (5, 7).
    /// </summary>
    public static ulong2 ADefault => ulong2.One;
    public static ulong BDefault => 1UL;

    protected override ulong2 Compute(ExecutionContext context)
    {
        return 0.ReadValue<ulong2>(context) * 1.ReadValue<ulong>(context);
    }
}

/// <summary>
/// Multiplies a ulong by a ulong2
/// </summary>
[NodeName("×", true)]
[NodeOverload("Core.Operators.Mul")]
[NodeCategory("Operators")]
public class Mul_Ulong_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong> A;
    public ValueArgument<ulong2> B;

    /// <summary>
    /// Mirrors the defaults above with the scalar first. If A holds 1UL, a B of (5, 7) yields (5,
    /// 7).
    /// </summary>
    public static ulong ADefault => 1UL;
    public static ulong2 BDefault => ulong2.One;

    protected override ulong2 Compute(ExecutionContext context)
    {
        return 0.ReadValue<ulong>(context) * 1.ReadValue<ulong2>(context);
    }
}

/// <summary>
/// Divides a ulong2 by a ulong
/// </summary>
[NodeName("÷", true)]
[NodeOverload("Core.Operators.Div")]
[NodeCategory("Operators")]
public class Div_Ulong2_Ulong : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong> B;

    /// <summary>
    /// A default divisor of one leaves the dividend unchanged, so (8, 6) ÷ 1 gives (8, 6).
    /// </summary>
    public static ulong2 ADefault => ulong2.One;
    public static ulong BDefault => 1UL;

    protected override ulong2 Compute(ExecutionContext context)
    {
        return 0.ReadValue<ulong2>(context) / 1.ReadValue<ulong>(context);
    }
}

/// <summary>
/// Divides a ulong by a ulong2
/// </summary>
[NodeName("÷", true)]
[NodeOverload("Core.Operators.Div")]
[NodeCategory("Operators")]
public class Div_Ulong_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong> A;
    public ValueArgument<ulong2> B;

    /// <summary>
    /// When both inputs hold their defaults of one, each component of the quotient is one.
    /// </summary>
    public static ulong ADefault => 1UL;
    public static ulong2 BDefault => ulong2.One;

    protected override ulong2 Compute(ExecutionContext context)
    {
        // The single ulong A is the dividend and the vector B supplies one divisor per component.
        return 0.ReadValue<ulong>(context) / 1.ReadValue<ulong2>(context);
    }
}

/// <summary>
/// Calculates the magnitude of the ulong2 vector
/// </summary>
[NodeName("|V|", true)]
[NodeOverload("Core.Operators.Magnitude")]
[NodeCategory("Operators/Vectors")]
public class Magnitude_Ulong2 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<ulong2> A;

    protected override float Compute(ExecutionContext context)
    {
        // Returns the vector's Magnitude property as a float; (3, 4) gives 5.
        return 0.ReadValue<ulong2>(context).Magnitude;
    }
}
/// <summary>
/// Calculates the squared magnitude of the ulong2 vector
/// </summary>
[NodeName("|V|<sup>2</sup>", true)]
[NodeOverload("Core.Operators.SqrMagnitude")]
[NodeCategory("Operators/Vectors")]
public class SqrMagnitude_Ulong2 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<ulong2> A;

    protected override float Compute(ExecutionContext context)
    {
        // Returns a float as well; (3, 4) gives 25, the square of the magnitude, with no square
        // root taken.
        return 0.ReadValue<ulong2>(context).SqrMagnitude;
    }
}

/// <summary>
/// Calculates the scalar product between the two ulong2 vectors
/// </summary>
[NodeName("⋅<br><size=25%>(dot product)", true)]
[NodeOverload("Core.Operators.Dot")]
[NodeCategory("Operators/Vectors")]
public class Dot_Ulong2 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong2> B;

    protected override float Compute(ExecutionContext context)
    {
        // Assigning to float2 converts each component to float before the product, so the dot
        // product is computed in floating point rather than in ulong. For example, (1, 2) · (3, 4)
        // = 11. Components above 2^24 can lose precision, because float keeps 24 significant bits.
        float2 a = 0.ReadValue<ulong2>(context);
        float2 b = 1.ReadValue<ulong2>(context);
        return MathX.Dot(a, b);
    }
}

/// <summary>
/// Calculates the angle between the two ulong2 vectors
/// </summary>
[NodeName("°<br><size=25%>(angle)", true)]
[NodeOverload("Core.Operators.Angle")]
[NodeCategory("Operators/Vectors")]
public class Angle_Ulong2 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong2> B;

    protected override float Compute(ExecutionContext context)
    {
        // Both vectors are converted to float2 first, as in the dot node, and MathX.Angle works
        // only on those float values.
        float2 a = 0.ReadValue<ulong2>(context);
        float2 b = 1.ReadValue<ulong2>(context);
        return MathX.Angle(a, b);
    }
}

/// <summary>
/// Returns ulong2 'OnTrue' if the mask component is true - returns ulong2 'OnFalse' if it's false
/// </summary>
[NodeName("Mask", false)]
[NodeOverload("Core.Operators.Mask")]
[NodeCategory("Operators")]
public class Mask_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong2> OnTrue;
    public ValueArgument<ulong2> OnFalse;
    public ValueArgument<bool2> Mask;

    protected override ulong2 Compute(ExecutionContext context)
    {
        // OnTrue (position 0) is the value Mask is called on, the bool2 mask comes from position
        // 2, and OnFalse from position 1. The read positions therefore do not follow the order of
        // the call's arguments.
        return 0.ReadValue<ulong2>(context).Mask(2.ReadValue<bool2>(context), 1.ReadValue<ulong2>(context));
    }
}

/// <summary>
/// Returns true if the first ulong2 is less than the second one
/// </summary>
[NodeName("<", true)]
[NodeOverload("Core.Operators.LessThan")]
[NodeCategory("Operators")]
public class LessThan_Ulong2 : ValueFunctionNode<ExecutionContext, bool2>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong2> B;

    protected override bool2 Compute(ExecutionContext context)
    {
        // The result is a bool2 with one flag per component, so (1, 5) < (3, 2) gives (true,
        // false).
        return 0.ReadValue<ulong2>(context) < 1.ReadValue<ulong2>(context);
    }
}

/// <summary>
/// Returns true if the first ulong2 is greater than the second one
/// </summary>
[NodeName(">", true)]
[NodeOverload("Core.Operators.GreaterThan")]
[NodeCategory("Operators")]
public class GreaterThan_Ulong2 : ValueFunctionNode<ExecutionContext, bool2>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong2> B;

    protected override bool2 Compute(ExecutionContext context)
    {
        // One flag per component: (1, 5) > (3, 2) gives (false, true).
        return 0.ReadValue<ulong2>(context) > 1.ReadValue<ulong2>(context);
    }
}

/// <summary>
/// Returns true if the first ulong2 is equal or less than the second one
/// </summary>
[NodeName("≤", true)]
[NodeOverload("Core.Operators.LessOrEqual")]
[NodeCategory("Operators")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Ulong2")]
public class LessOrEqual_Ulong2 : ValueFunctionNode<ExecutionContext, bool2>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong2> B;

    protected override bool2 Compute(ExecutionContext context)
    {
        // Equal components also set the flag, so (3, 2) ≤ (3, 1) gives (true, false).
        return 0.ReadValue<ulong2>(context) <= 1.ReadValue<ulong2>(context);
    }
}

/// <summary>
/// Returns true if the first ulong2 is equal or greater than the second one
/// </summary>
[NodeName("≥", true)]
[NodeOverload("Core.Operators.GreaterOrEqual")]
[NodeCategory("Operators")]
public class GreaterOrEqual_Ulong2 : ValueFunctionNode<ExecutionContext, bool2>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong2> B;

    protected override bool2 Compute(ExecutionContext context)
    {
        // Equal components set the flag, so (3, 2) ≥ (3, 5) gives (true, false).
        return 0.ReadValue<ulong2>(context) >= 1.ReadValue<ulong2>(context);
    }
}

/// <summary>
/// AND of two ulong2s
/// </summary>
[NodeName("AND", true)]
[NodeOverload("Core.Operators.AND")]
[NodeCategory("Operators/Boolean")]
public class AND_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong2> B;

    /// <summary>
    /// All bits set is the identity for AND, so an input holding its default passes the other input
    /// through unchanged.
    /// </summary>
    public static ulong2 ADefault => ulong2.MaxValue;
    public static ulong2 BDefault => ulong2.MaxValue;

    protected override ulong2 Compute(ExecutionContext context)
    {
        // Works bit by bit per component; 12 & 10 gives 8.
        return 0.ReadValue<ulong2>(context) & 1.ReadValue<ulong2>(context);
    }
}

/// <summary>
/// AND of a variable number of ulong2s
/// </summary>
[NodeName("AND", false)]
[NodeOverload("Core.Operators.MultiAND")]
[NodeCategory("Operators/Boolean")]
public class AND_Multi_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public readonly ValueArgumentList<ulong2> Operands = new ValueArgumentList<ulong2>();

    /// <summary>
    /// Each operand defaults to all bits set, the AND identity, so an operand at its default clears
    /// no bits of the result.
    /// </summary>
    public static ulong2 OperandsDefault => ulong2.MaxValue;

    protected override ulong2 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            // An empty list returns zero, not the all-bits-set operand default.
            return ulong2.Zero;
        }
        // Seeding from the first operand rather than from MaxValue means a one-element list
        // returns that operand unchanged.
        ulong2 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result &= Operands.ReadValue(i, context);
        }
        return result;
    }
}

/// <summary>
/// OR of two ulong2s
/// </summary>
[NodeName("OR", true)]
[NodeOverload("Core.Operators.OR")]
[NodeCategory("Operators/Boolean")]
public class OR_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong2> B;

    protected override ulong2 Compute(ExecutionContext context)
    {
        // Per component, 12 | 10 gives 14.
        return 0.ReadValue<ulong2>(context) | 1.ReadValue<ulong2>(context);
    }
}

/// <summary>
/// OR of a variable number of ulong2s
/// </summary>
[NodeName("OR", false)]
[NodeOverload("Core.Operators.MultiOR")]
[NodeCategory("Operators/Boolean")]
public class OR_Multi_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public readonly ValueArgumentList<ulong2> Operands = new ValueArgumentList<ulong2>();

    protected override ulong2 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            // Zero is the identity for OR, so an empty list gives the same value as an OR over
            // nothing.
            return ulong2.Zero;
        }
        ulong2 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result |= Operands.ReadValue(i, context);
        }
        return result;
    }
}

/// <summary>
/// XOR of two ulong2s
/// </summary>
[NodeName("XOR", true)]
[NodeOverload("Core.Operators.XOR")]
[NodeCategory("Operators/Boolean")]
public class XOR_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong2> B;

    protected override ulong2 Compute(ExecutionContext context)
    {
        // Per component, 12 ^ 10 gives 6.
        return 0.ReadValue<ulong2>(context) ^ 1.ReadValue<ulong2>(context);
    }
}

/// <summary>
/// XOR of a variable number of ulong2s
/// </summary>
[NodeName("XOR", false)]
[NodeOverload("Core.Operators.MultiXOR")]
[NodeCategory("Operators/Boolean")]
public class XOR_Multi_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public readonly ValueArgumentList<ulong2> Operands = new ValueArgumentList<ulong2>();

    protected override ulong2 Compute(ExecutionContext context)
    {
        // A result bit is set when an odd number of operands have it set, so three operands with
        // the bit set give 1 and two give 0. An empty list gives zero.
        if (Operands.Count == 0)
        {
            return ulong2.Zero;
        }
        ulong2 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result ^= Operands.ReadValue(i, context);
        }
        return result;
    }
}

/// <summary>
/// NOT of a ulong2
/// </summary>
[NodeName("NOT", true)]
[NodeOverload("Core.Operators.NOT")]
[NodeCategory("Operators/Boolean")]
public class NOT_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong2> A;

    protected override ulong2 Compute(ExecutionContext context)
    {
        // Flips all 64 bits of each component, so 0 becomes 18446744073709551615 and 1 becomes
        // 18446744073709551614.
        return ~0.ReadValue<ulong2>(context);
    }
}

/// <summary>
/// NAND of two ulong2s
/// </summary>
[NodeName("NAND", true)]
[NodeOverload("Core.Operators.NAND")]
[NodeCategory("Operators/Boolean")]
public class NAND_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong2> B;

    /// <summary>
    /// With both inputs at their all-bits-set defaults, the AND is all ones and the result is zero.
    /// </summary>
    public static ulong2 ADefault => ulong2.MaxValue;
    public static ulong2 BDefault => ulong2.MaxValue;

    protected override ulong2 Compute(ExecutionContext context)
    {
        // Per component, 12 & 10 = 8, whose 64-bit complement is 18446744073709551607.
        return ~(0.ReadValue<ulong2>(context) & 1.ReadValue<ulong2>(context));
    }
}

/// <summary>
/// NAND of a variable number of ulong2s
/// </summary>
[NodeName("NAND", false)]
[NodeOverload("Core.Operators.MultiNAND")]
[NodeCategory("Operators/Boolean")]
public class NAND_Multi_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public readonly ValueArgumentList<ulong2> Operands = new ValueArgumentList<ulong2>();

    protected override ulong2 Compute(ExecutionContext context)
    {
        // The complement is applied once, after the AND of all operands, so a result bit is
        // cleared only where every operand has it set. An empty list returns all bits set, which
        // equals ~Zero.
        if (Operands.Count == 0)
        {
            return ulong2.MaxValue;
        }
        ulong2 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result &= Operands.ReadValue(i, context);
        }
        return ~result;
    }
}

/// <summary>
/// NOR of two ulong2s
/// </summary>
[NodeName("NOR", true)]
[NodeOverload("Core.Operators.NOR")]
[NodeCategory("Operators/Boolean")]
public class NOR_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong2> B;

    protected override ulong2 Compute(ExecutionContext context)
    {
        // Per component, 12 | 10 = 14, whose complement is 18446744073709551601.
        return ~(0.ReadValue<ulong2>(context) | 1.ReadValue<ulong2>(context));
    }
}

/// <summary>
/// NOR of a variable number of ulong2s
/// </summary>
[NodeName("NOR", false)]
[NodeOverload("Core.Operators.MultiNOR")]
[NodeCategory("Operators/Boolean")]
public class NOR_Multi_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public readonly ValueArgumentList<ulong2> Operands = new ValueArgumentList<ulong2>();

    protected override ulong2 Compute(ExecutionContext context)
    {
        // A result bit is set only where no operand has it set. An empty list returns all bits
        // set, the complement of an OR over nothing.
        if (Operands.Count == 0)
        {
            return ulong2.MaxValue;
        }
        ulong2 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result |= Operands.ReadValue(i, context);
        }
        return ~result;
    }
}

/// <summary>
/// XNOR of two ulong2s
/// </summary>
[NodeName("XNOR", true)]
[NodeOverload("Core.Operators.XNOR")]
[NodeCategory("Operators/Boolean")]
public class XNOR_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public ValueArgument<ulong2> A;
    public ValueArgument<ulong2> B;

    protected override ulong2 Compute(ExecutionContext context)
    {
        // Follows the same bit rule as the uint2 XNOR but over 64 bits, so 12 and 10 give ~6 =
        // 18446744073709551609.
        return ~(0.ReadValue<ulong2>(context) ^ 1.ReadValue<ulong2>(context));
    }
}

/// <summary>
/// XNOR of a variable number of ulong2s
/// </summary>
[NodeName("XNOR", false)]
[NodeOverload("Core.Operators.MultiXNOR")]
[NodeCategory("Operators/Boolean")]
public class XNOR_Multi_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
{
    public readonly ValueArgumentList<ulong2> Operands = new ValueArgumentList<ulong2>();

    /// <summary>
    /// Takes the complement of the XOR of every operand, so three operands give ~(a ^ b ^ c) and an
    /// empty list gives all bits set.
    /// </summary>
    protected override ulong2 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            return ulong2.MaxValue;
        }
        ulong2 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result ^= Operands.ReadValue(i, context);
        }
        return ~result;
    }
}

/// <summary>
/// Packs the two give inputs into a single sbyte2 vector
/// </summary>
[NodeOverload("Core.Operators.Pack2")]
[NodeName("Pack xy", false)]
[NodeCategory("Operators/Packing")]
public class Pack_Sbyte2 : ValueFunctionNode<ExecutionContext, sbyte2>
{
    public ValueArgument<sbyte> X;
    public ValueArgument<sbyte> Y;

    protected override sbyte2 Compute(ExecutionContext context)
    {
        // Builds an sbyte2, not a ulong2, from two signed bytes read at positions 0 and 1; the
        // inputs are already sbyte, so no narrowing happens here.
        return new sbyte2(
            0.ReadValue<sbyte>(context),
            1.ReadValue<sbyte>(context));
    }
}
