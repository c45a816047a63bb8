/*
 * Defines ProtoFlux operator nodes for long4 and float4 values: long4 angle, mask, comparison and
 * bitwise logic, and float4 packing, approximate equality, NaN and infinity tests, scalar
 * arithmetic and length. Each node reads its inputs through Evaluate on an ExecutionContext and
 * returns a value from Compute. The one exception is the unpack node, which overrides
 * ComputeOutputs and writes several outputs. Multi-input nodes read a ValueArgumentList by index
 * with ReadValue. Static properties marked with DefaultValueForAttribute supply the value an
 * unconnected input or list entry takes. No node keeps state between evaluations beyond its own
 * input and output fields.
 */
using ProtoFlux.Core;
using System;
using Elements.Data;
using Elements.Core;
using MathX = Elements.Core.MathX;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

#region long4

/// <summary>
/// Reads A and then B once each and hands both to MathX.Angle, returning its float result
/// unchanged.
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeName("°<br><size=25%>(angle)", true)]
[NodeOverload("Core.Operators.Angle")]
public class Angle_Long4 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<long4> A;
    public ValueArgument<long4> B;

    protected override float Compute(ExecutionContext context)
    {
        var a = A.Evaluate(context);
        var b = B.Evaluate(context);

        // Both vectors are passed unconverted; the result is a float angle between them.
        return MathX.Angle(a, b);
    }
}

/// <summary>
/// Selects per lane. For example, OnTrue (1,2,3,4), OnFalse (5,6,7,8) and mask
/// (true,false,true,false) give (1,6,3,8).
/// </summary>
[NodeName("Mask")]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mask")]
public class Mask_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
    public ValueArgument<long4> OnTrue;
    public ValueArgument<long4> OnFalse;
    public ValueArgument<bool4> Mask;

    protected override long4 Compute(ExecutionContext context)
    {
        var a = OnTrue.Evaluate(context);
        // Inputs are read in the order true, mask, false; any side effects in connected inputs
        // happen in this order.
        var mask = Mask.Evaluate(context);
        var b = OnFalse.Evaluate(context);

        // Each component comes from OnTrue where its mask flag is set and from OnFalse otherwise.
        return a.Mask(mask, b);
    }
}

[NodeCategory("Operators")]
[NodeName("<", true)]
[NodeOverload("Core.Operators.LessThan")]
public class LessThan_Long4 : ValueFunctionNode<ExecutionContext, bool4>
{
    public ValueArgument<long4> A;
    public ValueArgument<long4> B;

    /// <summary>
    /// The comparison is per component, giving one flag per lane rather than a single overall
    /// result.
    /// </summary>
    protected override bool4 Compute(ExecutionContext context)
    {
        // Example: (1,5,3,7) < (2,4,3,9) gives (true,false,false,true); equal lanes give false.
        return A.Evaluate(context) < B.Evaluate(context);
    }
}

[NodeName(">", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.GreaterThan")]
public class GreaterThan_Long4 : ValueFunctionNode<ExecutionContext, bool4>
{
    public ValueArgument<long4> A;
    public ValueArgument<long4> B;

    protected override bool4 Compute(ExecutionContext context)
    {
        // Per-component greater-than, the mirror of the less-than node, so (1,5,3,7) > (2,4,3,9)
        // gives (false,true,false,false).
        return A.Evaluate(context) > B.Evaluate(context);
    }
}

/// <summary>
/// The OldTypeName attribute records the former SmallerOrEqual_Long4 name for this class.
/// </summary>
[NodeName("≤", true)]
[NodeCategory("Operators")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Long4")]
[NodeOverload("Core.Operators.LessOrEqual")]
public class LessOrEqual_Long4 : ValueFunctionNode<ExecutionContext, bool4>
{
    public ValueArgument<long4> A;
    public ValueArgument<long4> B;

    protected override bool4 Compute(ExecutionContext context)
    {
        // Equal components count as true, so (1,5,3,7) ≤ (2,4,3,9) gives (true,false,true,true).
        return A.Evaluate(context) <= B.Evaluate(context);
    }
}

[NodeName("≥", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.GreaterOrEqual")]
public class GreaterOrEqual_Long4 : ValueFunctionNode<ExecutionContext, bool4>
{
    public ValueArgument<long4> A;
    public ValueArgument<long4> B;

    protected override bool4 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) >= B.Evaluate(context);
    }
}

/// <summary>
/// Two-input bitwise AND applied separately to each of the four long components.
/// </summary>
[NodeName("AND", true)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.AND")]
public class AND_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
    public ValueArgument<long4> A;
    public ValueArgument<long4> B;

    /// <summary>
    /// All-ones is the identity for AND, so an unconnected input leaves the other operand
    /// unchanged; zero would force the result to zero.
    /// </summary>
    [DefaultValueForAttribute(nameof(A))]
    public static long4 ADefault => ~long4.Zero;

    [DefaultValueForAttribute(nameof(B))]
    public static long4 BDefault => ~long4.Zero;

    protected override long4 Compute(ExecutionContext context)
    {
        // Per component, 12 & 10 gives 8, because only the bit worth 8 is set in both.
        return A.Evaluate(context) & B.Evaluate(context);
    }
}

/// <summary>
/// Folds any number of long4 operands with bitwise AND, reading them in index order.
/// </summary>
[NodeName("AND")]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiAND")]
public class AND_Multi_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
    public readonly ValueArgumentList<long4> Operands;

    /// <summary>
    /// Unconnected list entries default to all ones so they do not clear bits in the combined AND.
    /// </summary>
    [DefaultValueForAttribute(nameof(Operands))]
    public static long4 OperandsDefault => ~long4.Zero;

    public AND_Multi_Long4()
    {
        Operands = new();
    }

    protected override long4 Compute(ExecutionContext context)
    {
        // An empty list gives zero, not the all-ones AND identity, so zero operands and a single
        // zero operand produce the same output.
        if (Operands.Count == 0)
        {
            return long4.Zero;
        }
        // The fold seeds from the first operand rather than from an identity value, so a single
        // operand is returned unchanged.
        long4 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            // Example per component: operands 14, 12 and 10 give 14 & 12 = 12, then 12 & 10 = 8.
            result &= Operands.ReadValue(i, context);
        }
        return result;
    }
}

[NodeName("OR", true)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.OR")]
public class OR_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
    public ValueArgument<long4> A;
    public ValueArgument<long4> B;

    protected override long4 Compute(ExecutionContext context)
    {
        // Per component, 12 | 10 gives 14, the union of the set bits.
        return A.Evaluate(context) | B.Evaluate(context);
    }
}

/// <summary>
/// Folds any number of long4 operands with bitwise OR, reading them in index order.
/// </summary>
[NodeName("OR")]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiOR")]
public class OR_Multi_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
    public readonly ValueArgumentList<long4> Operands;

    public OR_Multi_Long4()
    {
        Operands = new();
    }

    protected override long4 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            // Zero is the OR identity, so the empty result matches a fold over no operands.
            return long4.Zero;
        }
        long4 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result |= Operands.ReadValue(i, context);
        }
        return result;
    }
}

[NodeName("XOR", true)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.XOR")]
public class XOR_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
    public ValueArgument<long4> A;
    public ValueArgument<long4> B;

    protected override long4 Compute(ExecutionContext context)
    {
        // Per component, 12 ^ 10 gives 6: the bits set in exactly one input.
        return A.Evaluate(context) ^ B.Evaluate(context);
    }
}

/// <summary>
/// Folds any number of long4 operands with bitwise XOR, reading them in index order.
/// </summary>
[NodeName("XOR")]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiXOR")]
public class XOR_Multi_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
    public readonly ValueArgumentList<long4> Operands;

    public XOR_Multi_Long4()
    {
        Operands = new();
    }

    protected override long4 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            return long4.Zero;
        }
        long4 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            // After the loop, a bit is set where an odd number of operands set it, so operands 1,
            // 1 and 1 give 1.
            result ^= Operands.ReadValue(i, context);
        }
        return result;
    }
}

/// <summary>
/// Single-input bitwise complement; with two's complement longs, a component of 5 becomes -6 and 0
/// becomes -1.
/// </summary>
[NodeName("NOT", true)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.NOT")]
public class NOT_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
    public ValueArgument<long4> A;

    protected override long4 Compute(ExecutionContext context)
    {
        // Bitwise complement per component, so zero becomes all ones and all ones becomes zero.
        return ~A.Evaluate(context);
    }
}

[NodeName("NAND", true)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.NAND")]
public class NAND_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
    public ValueArgument<long4> A;
    public ValueArgument<long4> B;

    /// <summary>
    /// Both inputs default to all ones, so with one input left open NAND acts as NOT on the other;
    /// with both open the result is zero.
    /// </summary>
    [DefaultValueForAttribute(nameof(A))]
    public static long4 ADefault => ~long4.Zero;

    [DefaultValueForAttribute(nameof(B))]
    public static long4 BDefault => ~long4.Zero;

    protected override long4 Compute(ExecutionContext context)
    {
        // AND first, then one complement: per component, 12 NAND 10 is ~8 = -9.
        return ~(A.Evaluate(context) & B.Evaluate(context));
    }
}

/// <summary>
/// Folds the operands with AND and complements only the final result.
/// </summary>
[NodeName("NAND")]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiNAND")]
public class NAND_Multi_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
    public readonly ValueArgumentList<long4> Operands;

    public NAND_Multi_Long4()
    {
        Operands = new();
    }

    protected override long4 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            // Returns all ones, -1 in each component, the complement of the zero that the multi
            // AND gives for an empty list.
            return ~long4.Zero;
        }
        long4 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result &= Operands.ReadValue(i, context);
        }
        // The complement is applied once after the fold, not at each step, so operands 12, 10 and
        // 8 give ~(12 & 10 & 8) = ~8 = -9.
        return ~result;
    }
}

[NodeName("NOR", true)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.NOR")]
public class NOR_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
    public ValueArgument<long4> A;
    public ValueArgument<long4> B;

    protected override long4 Compute(ExecutionContext context)
    {
        // Per component, 12 NOR 10 is ~(12 | 10) = ~14 = -15.
        return ~(A.Evaluate(context) | B.Evaluate(context));
    }
}

/// <summary>
/// Folds the operands with OR and complements only the final result.
/// </summary>
[NodeName("NOR")]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiNOR")]
public class NOR_Multi_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
    public readonly ValueArgumentList<long4> Operands;

    public NOR_Multi_Long4()
    {
        Operands = new();
    }

    protected override long4 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            return ~long4.Zero;
        }
        long4 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result |= Operands.ReadValue(i, context);
        }
        // Example per component: operands 1, 2 and 4 OR to 7, which is returned as ~7 = -8.
        return ~result;
    }
}

[NodeName("XNOR", true)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.XNOR")]
public class XNOR_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
    public ValueArgument<long4> A;
    public ValueArgument<long4> B;

    protected override long4 Compute(ExecutionContext context)
    {
        // Per component, 5 XNOR 3 is ~(5 ^ 3) = ~6 = -7.
        return ~(A.Evaluate(context) ^ B.Evaluate(context));
    }
}

/// <summary>
/// Folds the operands with XOR and complements only the final result.
/// </summary>
[NodeName("XNOR")]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiXNOR")]
public class XNOR_Multi_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
    public readonly ValueArgumentList<long4> Operands;

    public XNOR_Multi_Long4()
    {
        Operands = new();
    }

    protected override long4 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            return ~long4.Zero;
        }
        long4 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result ^= Operands.ReadValue(i, context);
        }
        // Inverting once gives a different result from chaining two-input XNOR nodes. Operands 1,
        // 1 and 1 give ~1 = -2 here, whereas pairwise chaining gives ~(~(1 ^ 1) ^ 1) = 1.
        return ~result;
    }
}
#endregion // long4

#region float4

/// <summary>
/// Builds a float4 from four separate float inputs, so (1,2,3,4) comes from X=1, Y=2, Z=3 and W=4.
/// </summary>
[NodeName("Pack xyzw")]
[NodeCategory("Operators/Packing")]
[NodeOverload("Core.Operators.Pack4")]
public class Pack_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
    public ValueArgument<float> X;
    public ValueArgument<float> Y;
    public ValueArgument<float> Z;
    public ValueArgument<float> W;

    protected override float4 Compute(ExecutionContext context)
    {
        // Inputs are read in x, y, z, w order and placed into the matching components.
        return new float4(X.Evaluate(context), Y.Evaluate(context), Z.Evaluate(context), W.Evaluate(context));
    }
}

[NodeName("Unpack xyzw")]
[NodeCategory("Operators/Packing")]
[NodeOverload("Core.Operators.Unpack4")]
public class Unpack_Float4 : VoidNode<ExecutionContext>
{
    public ValueArgument<float4> V;
    public readonly ValueOutput<float> X;
    public readonly ValueOutput<float> Y;
    public readonly ValueOutput<float> Z;
    public readonly ValueOutput<float> W;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        // The vector is evaluated once and each output reads from that single value.
        var value = V.Evaluate(context);

        // Each component goes to its own output in x, y, z, w order within one ComputeOutputs
        // call.
        X.Write(value.x, context);
        Y.Write(value.y, context);
        Z.Write(value.z, context);
        W.Write(value.w, context);
    }

    /// <summary>
    /// Outputs are created in the constructor because they are readonly and need this node as
    /// owner.
    /// </summary>
    public Unpack_Float4()
    {
        X = new(this);
        Y = new(this);
        Z = new(this);
        W = new(this);
    }
}

/// <summary>
/// Compares two float4 values within a tolerance and returns one bool for the whole vector.
/// </summary>
[NodeName("≈")]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Approximately")]
public class Approximately_Float4 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<float4> A;
    public ValueArgument<float4> B;
    public ValueArgument<float> Epsilon;

    /// <summary>
    /// The tolerance is an input so callers can widen it for values far from zero, where float
    /// spacing exceeds this default.
    /// </summary>
    [DefaultValueForAttribute(nameof(Epsilon))]
    public static float EpsilonDefault => 0.000001f;

    protected override bool Compute(ExecutionContext context)
    {
        // A, B and Epsilon are each evaluated once, in that order, before MathX.Approximately is
        // called.
        return MathX.Approximately(A.Evaluate(context), B.Evaluate(context), Epsilon.Evaluate(context));
    }
}

[NodeName("!≈")]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.ApproximatelyNot")]
public class ApproximatelyNot_Float4 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<float4> A;
    public ValueArgument<float4> B;
    public ValueArgument<float> Epsilon;

    /// <summary>
    /// The default matches the ≈ node, so with Epsilon left open the two nodes stay exact
    /// complements.
    /// </summary>
    [DefaultValueForAttribute(nameof(Epsilon))]
    public static float EpsilonDefault => 0.000001f;

    protected override bool Compute(ExecutionContext context)
    {
        // Negating the shared helper keeps this node the exact complement of the ≈ node for the
        // same inputs and tolerance.
        return !MathX.Approximately(A.Evaluate(context), B.Evaluate(context), Epsilon.Evaluate(context));
    }
}

[NodeName("Is NaN", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.IsNaN")]
public class IsNaN_Float4 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<float4> Value;

    protected override bool Compute(ExecutionContext context)
    {
        // Returns a single flag for the whole vector, not one per component.
        return Value.Evaluate(context).IsNaN;
    }
}

/// <summary>
/// Like the NaN test, this returns one flag for the whole vector, taken from the float4 IsInfinity
/// property.
/// </summary>
[NodeName("Is ∞", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.IsInfinity")]
public class IsInfinity_Float4 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<float4> Value;

    protected override bool Compute(ExecutionContext context)
    {
        return Value.Evaluate(context).IsInfinity;
    }
}

[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Float4_Float : ValueFunctionNode<ExecutionContext, float4>
{
    public ValueArgument<float4> A;
    public ValueArgument<float> B;

    protected override float4 Compute(ExecutionContext context)
    {
        // The scalar is added to every component, so (1,2,3,4) + 10 gives (11,12,13,14).
        return A.Evaluate(context) + B.Evaluate(context);
    }
}

[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Float_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
    public ValueArgument<float> A;
    public ValueArgument<float4> B;

    protected override float4 Compute(ExecutionContext context)
    {
        // Mirror of the vector-plus-scalar node, with the scalar on the left: 10 + (1,2,3,4) gives
        // (11,12,13,14).
        return A.Evaluate(context) + B.Evaluate(context);
    }
}

[NodeName("-", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Float4_Float : ValueFunctionNode<ExecutionContext, float4>
{
    public ValueArgument<float4> A;
    public ValueArgument<float> B;

    protected override float4 Compute(ExecutionContext context)
    {
        // The scalar is subtracted from every component, so (11,12,13,14) − 10 gives (1,2,3,4).
        return A.Evaluate(context) - B.Evaluate(context);
    }
}

[NodeName("-", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Float_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
    public ValueArgument<float> A;
    public ValueArgument<float4> B;

    protected override float4 Compute(ExecutionContext context)
    {
        // With the scalar on the left, each component of B is subtracted from A, so 10 − (1,2,3,4)
        // gives (9,8,7,6).
        return A.Evaluate(context) - B.Evaluate(context);
    }
}

[NodeName("×", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Float4_Float : ValueFunctionNode<ExecutionContext, float4>
{
    public ValueArgument<float4> A;
    public ValueArgument<float> B;

    /// <summary>
    /// Multiplication defaults to ones on both sides so an open input passes the other through
    /// unchanged, for example (2,3,4,5) × 1 stays (2,3,4,5).
    /// </summary>
    [DefaultValueForAttribute(nameof(A))]
    public static float4 ADefault => float4.One;

    [DefaultValueForAttribute(nameof(B))]
    public static float BDefault => 1f;

    protected override float4 Compute(ExecutionContext context)
    {
        // Scales every component by B, so (1,2,3,4) × 2 gives (2,4,6,8).
        return A.Evaluate(context) * B.Evaluate(context);
    }
}

/// <summary>
/// Mirror of the vector-times-scalar node with the scalar on the left; both defaults are one for
/// the same pass-through reason.
/// </summary>
[NodeName("×", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Float_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
    public ValueArgument<float> A;
    public ValueArgument<float4> B;

    [DefaultValueForAttribute(nameof(A))]
    public static float ADefault => 1f;

    [DefaultValueForAttribute(nameof(B))]
    public static float4 BDefault => float4.One;

    protected override float4 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) * B.Evaluate(context);
    }
}

[NodeName("÷", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Div")]
public class Div_Float4_Float : ValueFunctionNode<ExecutionContext, float4>
{
    public ValueArgument<float4> A;
    public ValueArgument<float> B;

    /// <summary>
    /// Division defaults to one so an open divisor leaves the dividend as is and never yields
    /// infinity from a default zero.
    /// </summary>
    [DefaultValueForAttribute(nameof(A))]
    public static float4 ADefault => float4.One;

    [DefaultValueForAttribute(nameof(B))]
    public static float BDefault => 1f;

    protected override float4 Compute(ExecutionContext context)
    {
        // Each component of A is divided by the same B, so (2,4,6,8) ÷ 2 gives (1,2,3,4).
        return A.Evaluate(context) / B.Evaluate(context);
    }
}

/// <summary>
/// Divides one scalar by each component of B, so the vector is the divisor here.
/// </summary>
[NodeName("÷", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Div")]
public class Div_Float_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
    public ValueArgument<float> A;
    public ValueArgument<float4> B;

    /// <summary>
    /// With A open, the node gives the per-component reciprocal of B, for example 1 ÷ (2,4,5,8) is
    /// (0.5,0.25,0.2,0.125).
    /// </summary>
    [DefaultValueForAttribute(nameof(A))]
    public static float ADefault => 1f;

    [DefaultValueForAttribute(nameof(B))]
    public static float4 BDefault => float4.One;

    protected override float4 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) / B.Evaluate(context);
    }
}

[NodeName("|V|", true)]
[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Magnitude")]
public class Magnitude_Float4 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float4> A;

    /// <summary>
    /// Example: (1,2,2,4) gives the square root of 1 + 4 + 4 + 16 = 25, which is 5.
    /// </summary>
    protected override float Compute(ExecutionContext context)
    {
        // The length takes a square root; use the squared length node to compare lengths without
        // it.
        return A.Evaluate(context).Magnitude;
    }
}

[NodeName("|V|<sup>2</sup>", true)]
[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.SqrMagnitude")]
public class SqrMagnitude_Float4 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float4> A;

    /// <summary>
    /// The sum of squared components is returned without a root, so (1,2,2,4) gives 25.
    /// </summary>
    protected override float Compute(ExecutionContext context)
    {
        // Squared length keeps order between lengths, so (3,4,0,0) gives 25 where the length gives
        // 5.
        return A.Evaluate(context).SqrMagnitude;
    }
}
#endregion // float4
