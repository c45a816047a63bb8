/*
 * Defines ProtoFlux operator nodes over Elements.Core vector types: bitwise NOR and XNOR for
 * ulong3, packing and unpacking of sbyte3, short3 and int3 from three scalars, and, for int3,
 * scalar arithmetic, magnitude, dot product, angle, masking, comparisons and bitwise AND, OR and
 * XOR. Each ValueFunctionNode subclass overrides Compute, evaluates its argument fields against
 * the passed ExecutionContext and returns one result. The unpack nodes instead override
 * ComputeOutputs and write to outputs they create in their constructors. Each list-based Boolean
 * node seeds a result from operand zero, folds the remaining operands into it in index order, and
 * returns a fixed value when the list is empty. The nodes keep no state of their own beyond their
 * argument and output objects.
 */
using System;
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Bitwise NOR of two ulong3 values: both inputs are ORed and every bit of the result is inverted,
/// so a bit is set only where it is clear in both A and B. Per component, A=0b1100 and B=0b1010 OR
/// to 0b1110, so the low four result bits are 0b0001 and all higher bits are set.
/// </summary>
[NodeName("NOR", true)]
[NodeOverload("Core.Operators.NOR")]
[NodeCategory("Operators/Boolean")]
public class NOR_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
    public ValueArgument<ulong3> A;

    public ValueArgument<ulong3> B;

    protected override ulong3 Compute(ExecutionContext context)
    {
        return ~(A.Evaluate(context) | B.Evaluate(context));
    }
}

/// <summary>
/// List-input form of NOR: ORs any number of operands together and inverts once at the end, so the
/// result is the NOR of all operands rather than a chain of two-input NORs.
/// </summary>
[NodeName("NOR", false)]
[NodeOverload("Core.Operators.MultiNOR")]
[NodeCategory("Operators/Boolean")]
public class NOR_Multi_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
    /// <summary>
    /// Readonly, so the list object can only be assigned in the constructor.
    /// </summary>
    public readonly ValueArgumentList<ulong3> Operands;

    public NOR_Multi_Ulong3()
    {
        Operands = new ValueArgumentList<ulong3>();
    }

    protected override ulong3 Compute(ExecutionContext context)
    {
        // With no operands there is nothing to seed the fold from; MaxValue stands for the
        // all-ones result that inverting an OR of nothing (zero) gives.
        if (Operands.Count == 0)
        {
            return ulong3.MaxValue;
        }
        // Seeding from operand zero and starting the loop at one reads each operand exactly once,
        // in index order.
        ulong3 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result |= Operands.ReadValue(i, context);
        }
        // Inversion happens once after the fold; inverting inside the loop would compute a
        // different value for three or more operands.
        return ~result;
    }
}

/// <summary>
/// Bitwise XNOR of two ulong3 values: a result bit is set where A and B agree. Per component,
/// A=0b1100 and B=0b1010 XOR to 0b0110, so the low four result bits are 0b1001 and all higher bits,
/// equal in both inputs, are set.
/// </summary>
[NodeName("XNOR", true)]
[NodeOverload("Core.Operators.XNOR")]
[NodeCategory("Operators/Boolean")]
public class XNOR_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
    public ValueArgument<ulong3> A;

    public ValueArgument<ulong3> B;

    protected override ulong3 Compute(ExecutionContext context)
    {
        return ~(A.Evaluate(context) ^ B.Evaluate(context));
    }
}

/// <summary>
/// List-input XNOR: XORs all operands and inverts the total once, so a result bit is set when an
/// even number of operands have that bit set. This differs from chaining two-input XNORs: for three
/// zero operands this node gives all ones, while XNOR(XNOR(0,0),0) gives zero.
/// </summary>
[NodeName("XNOR", false)]
[NodeOverload("Core.Operators.MultiXNOR")]
[NodeCategory("Operators/Boolean")]
public class XNOR_Multi_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
    public readonly ValueArgumentList<ulong3> Operands;

    public XNOR_Multi_Ulong3()
    {
        Operands = new ValueArgumentList<ulong3>();
    }

    protected override ulong3 Compute(ExecutionContext context)
    {
        // An empty list returns all ones, the inverse of an XOR over no operands.
        if (Operands.Count == 0)
        {
            return ulong3.MaxValue;
        }
        ulong3 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            // XOR is order-independent, so reordering the operands does not change the result.
            result ^= Operands.ReadValue(i, context);
        }
        return ~result;
    }
}

/// <summary>
/// Builds an sbyte3 from three scalar inputs; C# evaluates the constructor arguments left to right,
/// so X, Y and Z are evaluated in that order.
/// </summary>
[NodeName("Pack xyz", false)]
[NodeOverload("Core.Operators.Pack3")]
[NodeCategory("Operators/Packing")]
public class Pack_Sbyte3 : ValueFunctionNode<ExecutionContext, sbyte3>
{
    public ValueArgument<sbyte> X;

    public ValueArgument<sbyte> Y;

    public ValueArgument<sbyte> Z;

    protected override sbyte3 Compute(ExecutionContext context)
    {
        return new sbyte3(this.X.Evaluate(context), this.Y.Evaluate(context), this.Z.Evaluate(context));
    }
}

/// <summary>
/// Splits one sbyte3 into its three components; as a VoidNode it returns nothing and instead writes
/// each component to its own output.
/// </summary>
[NodeName("Unpack xyz", false)]
[NodeOverload("Core.Operators.Unpack3")]
[NodeCategory("Operators/Packing")]
public class Unpack_Sbyte3 : VoidNode<ExecutionContext>
{
    public ValueArgument<sbyte3> V;

    public readonly ValueOutput<sbyte> X;

    public readonly ValueOutput<sbyte> Y;

    public readonly ValueOutput<sbyte> Z;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        // V is evaluated once and all three writes read the same local, so X, Y and Z always come
        // from one value, even if a second evaluation of V would yield something else.
        sbyte3 value = this.V.Evaluate(context);
        this.X.Write(value.x, context);
        this.Y.Write(value.y, context);
        this.Z.Write(value.z, context);
    }

    /// <summary>
    /// The outputs are readonly, so they must be created here, and each is given this node.
    /// </summary>
    public Unpack_Sbyte3()
    {
        X = new ValueOutput<sbyte>(this);
        Y = new ValueOutput<sbyte>(this);
        Z = new ValueOutput<sbyte>(this);
    }
}

/// <summary>
/// Same packing as the sbyte3 node, for short components.
/// </summary>
[NodeName("Pack xyz", false)]
[NodeOverload("Core.Operators.Pack3")]
[NodeCategory("Operators/Packing")]
public class Pack_Short3 : ValueFunctionNode<ExecutionContext, short3>
{
    public ValueArgument<short> X;

    public ValueArgument<short> Y;

    public ValueArgument<short> Z;

    protected override short3 Compute(ExecutionContext context)
    {
        return new short3(this.X.Evaluate(context), this.Y.Evaluate(context), this.Z.Evaluate(context));
    }
}

/// <summary>
/// short3 counterpart of the sbyte3 unpack node, with the same evaluate-once-then-write order.
/// </summary>
[NodeName("Unpack xyz", false)]
[NodeOverload("Core.Operators.Unpack3")]
[NodeCategory("Operators/Packing")]
public class Unpack_Short3 : VoidNode<ExecutionContext>
{
    public ValueArgument<short3> V;

    public readonly ValueOutput<short> X;

    public readonly ValueOutput<short> Y;

    public readonly ValueOutput<short> Z;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        short3 value = this.V.Evaluate(context);
        this.X.Write(value.x, context);
        this.Y.Write(value.y, context);
        this.Z.Write(value.z, context);
    }

    public Unpack_Short3()
    {
        X = new ValueOutput<short>(this);
        Y = new ValueOutput<short>(this);
        Z = new ValueOutput<short>(this);
    }
}

/// <summary>
/// int3 packing; X, Y and Z map to the x, y and z components in argument order.
/// </summary>
[NodeName("Pack xyz", false)]
[NodeOverload("Core.Operators.Pack3")]
[NodeCategory("Operators/Packing")]
public class Pack_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int> X;

    public ValueArgument<int> Y;

    public ValueArgument<int> Z;

    protected override int3 Compute(ExecutionContext context)
    {
        return new int3(this.X.Evaluate(context), this.Y.Evaluate(context), this.Z.Evaluate(context));
    }
}

/// <summary>
/// int3 counterpart of the unpack nodes above; V is read once before any output is written.
/// </summary>
[NodeName("Unpack xyz", false)]
[NodeOverload("Core.Operators.Unpack3")]
[NodeCategory("Operators/Packing")]
public class Unpack_Int3 : VoidNode<ExecutionContext>
{
    public ValueArgument<int3> V;

    public readonly ValueOutput<int> X;

    public readonly ValueOutput<int> Y;

    public readonly ValueOutput<int> Z;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        int3 value = this.V.Evaluate(context);
        this.X.Write(value.x, context);
        this.Y.Write(value.y, context);
        this.Z.Write(value.z, context);
    }

    public Unpack_Int3()
    {
        X = new ValueOutput<int>(this);
        Y = new ValueOutput<int>(this);
        Z = new ValueOutput<int>(this);
    }
}

/// <summary>
/// Adds a scalar to a vector through the int3 operator that takes an int, e.g. (1,2,3) + 10 gives
/// (11,12,13).
/// </summary>
[NodeCategory("Operators")]
[NodeName("+", true)]
[NodeOverload("Core.Operators.Add")]
public class Add_Int3_Int : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int3> A;

    public ValueArgument<int> B;

    protected override int3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) + B.Evaluate(context);
    }
}

/// <summary>
/// Mirror of the previous node with the scalar first, so both input orders exist under one overload
/// name.
/// </summary>
[NodeName("+", true)]
[NodeOverload("Core.Operators.Add")]
[NodeCategory("Operators")]
public class Add_Int_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int> A;

    public ValueArgument<int3> B;

    protected override int3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) + B.Evaluate(context);
    }
}

/// <summary>
/// Vector minus scalar, e.g. (5,6,7) - 2 gives (3,4,5).
/// </summary>
[NodeCategory("Operators")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Int3_Int : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int3> A;

    public ValueArgument<int> B;

    protected override int3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) - B.Evaluate(context);
    }
}

/// <summary>
/// Scalar minus vector, which is not interchangeable with the node above: 10 - (1,2,3) gives
/// (9,8,7), not (-9,-8,-7).
/// </summary>
[NodeCategory("Operators")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Int_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int> A;

    public ValueArgument<int3> B;

    protected override int3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) - B.Evaluate(context);
    }
}

/// <summary>
/// Scales a vector by an integer; the result stays int3.
/// </summary>
[NodeName("×", true)]
[NodeOverload("Core.Operators.Mul")]
[NodeCategory("Operators")]
public class Mul_Int3_Int : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int3> A;

    public ValueArgument<int> B;

    /// <summary>
    /// With B at its default of 1 the result equals A, and with A at int3.One each component equals
    /// B.
    /// </summary>
    public static int3 ADefault => int3.One;

    public static int BDefault => 1;

    protected override int3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) * B.Evaluate(context);
    }
}

[NodeName("×", true)]
[NodeOverload("Core.Operators.Mul")]
[NodeCategory("Operators")]
public class Mul_Int_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int> A;

    public ValueArgument<int3> B;

    /// <summary>
    /// Reversed pairing: with A at its default of 1 the result equals B.
    /// </summary>
    public static int ADefault => 1;

    public static int3 BDefault => int3.One;

    protected override int3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) * B.Evaluate(context);
    }
}

/// <summary>
/// Divides each component by an integer; the result is int3, so fractions are dropped, e.g. (7,8,9)
/// / 2 gives (3,4,4).
/// </summary>
[NodeCategory("Operators")]
[NodeName("÷", true)]
[NodeOverload("Core.Operators.Div")]
public class Div_Int3_Int : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int3> A;

    public ValueArgument<int> B;

    public static int3 ADefault => int3.One;

    /// <summary>
    /// A divisor default of one returns A unchanged and keeps the default divisor away from zero.
    /// </summary>
    public static int BDefault => 1;

    protected override int3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) / B.Evaluate(context);
    }
}

/// <summary>
/// Scalar divided by each component: 12 / (1,2,5) gives (12,6,2), and any zero component in B is a
/// zero divisor.
/// </summary>
[NodeCategory("Operators")]
[NodeName("÷", true)]
[NodeOverload("Core.Operators.Div")]
public class Div_Int_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int> A;

    public ValueArgument<int3> B;

    public static int ADefault => 1;

    /// <summary>
    /// int3.One as B's default makes each component of the result equal to A.
    /// </summary>
    public static int3 BDefault => int3.One;

    protected override int3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) / B.Evaluate(context);
    }
}

/// <summary>
/// Length of an int3 vector as a float, read from the int3 Magnitude property.
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeName("|V|", true)]
[NodeOverload("Core.Operators.Magnitude")]
public class Magnitude_Int3 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<int3> A;

    protected override float Compute(ExecutionContext context)
    {
        return this.A.Evaluate(context).Magnitude;
    }
}

/// <summary>
/// Squared length, e.g. (1,2,2) gives 9 where Magnitude gives 3; the float result cannot represent
/// every integer above 16,777,216.
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeName("|V|<sup>2</sup>", true)]
[NodeOverload("Core.Operators.SqrMagnitude")]
public class SqrMagnitude_Int3 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<int3> A;

    protected override float Compute(ExecutionContext context)
    {
        return this.A.Evaluate(context).SqrMagnitude;
    }
}

[NodeCategory("Operators/Vectors")]
[NodeName("⋅<br><size=25%>(dot product)", true)]
[NodeOverload("Core.Operators.Dot")]
public class Dot_Int3 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<int3> A;

    public ValueArgument<int3> B;

    protected override float Compute(ExecutionContext context)
    {
        int3 val = A.Evaluate(context);
        // Both vectors are converted to float3 before MathX.Dot, so the sum of products is taken
        // in float rather than int; (1,2,3) and (4,5,6) give 4 + 10 + 18 = 32.
        float3 v = val;
        int3 val2 = B.Evaluate(context); 
        float3 v2 = val2;
        return MathX.Dot(in v, in v2);
    }
}

/// <summary>
/// Angle between two int3 vectors, computed by MathX.Angle on their float3 conversions.
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeName("°<br><size=25%>(angle)", true)]
[NodeOverload("Core.Operators.Angle")]
public class Angle_Int3 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<int3> A;

    public ValueArgument<int3> B;

    protected override float Compute(ExecutionContext context)
    {
        int3 val = A.Evaluate(context);
        float3 v = val;
        int3 val2 = B.Evaluate(context);
        float3 v2 = val2;
        return MathX.Angle(in v, in v2);
    }
}

/// <summary>
/// Chooses between two int3 values under a bool3 mask, with the selection itself done by int3.Mask.
/// </summary>
[NodeName("Mask", false)]
[NodeOverload("Core.Operators.Mask")]
[NodeCategory("Operators")]
public class Mask_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int3> OnTrue;

    public ValueArgument<int3> OnFalse;

    public ValueArgument<bool3> Mask;

    protected override int3 Compute(ExecutionContext context)
    {
        // All three inputs are evaluated every time, in OnTrue, Mask, OnFalse order, whatever the
        // mask holds; OnFalse is passed by ref, so it has to be held in a local first.
        int3 first = OnTrue.Evaluate(context);
        bool3 mask = Mask.Evaluate(context);
        int3 second = OnFalse.Evaluate(context);
        return first.Mask(mask, ref second);
    }
}

/// <summary>
/// Compares per component into a bool3 with one flag per axis, e.g. (1,5,3) &lt; (2,4,3) gives
/// (true,false,false).
/// </summary>
[NodeName("<", true)]
[NodeOverload("Core.Operators.LessThan")]
[NodeCategory("Operators")]
public class LessThan_Int3 : ValueFunctionNode<ExecutionContext, bool3>
{
    public ValueArgument<int3> A;

    public ValueArgument<int3> B;

    protected override bool3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) < B.Evaluate(context);
    }
}

/// <summary>
/// Strict greater-than per component, e.g. (1,5,3) &gt; (2,4,3) gives (false,true,false).
/// </summary>
[NodeName(">", true)]
[NodeOverload("Core.Operators.GreaterThan")]
[NodeCategory("Operators")]
public class GreaterThan_Int3 : ValueFunctionNode<ExecutionContext, bool3>
{
    public ValueArgument<int3> A;

    public ValueArgument<int3> B;

    protected override bool3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) > B.Evaluate(context);
    }
}

/// <summary>
/// Less-or-equal per component, e.g. (1,5,3) ≤ (2,4,3) gives (true,false,true).
/// </summary>
[NodeName("≤", true)]
[NodeOverload("Core.Operators.LessOrEqual")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Int3", null)]
[NodeCategory("Operators")]
public class LessOrEqual_Int3 : ValueFunctionNode<ExecutionContext, bool3>
{
    public ValueArgument<int3> A;

    public ValueArgument<int3> B;

    protected override bool3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) <= B.Evaluate(context);
    }
}

/// <summary>
/// Greater-or-equal per component, e.g. (1,5,3) ≥ (2,4,3) gives (false,true,true).
/// </summary>
[NodeName("≥", true)]
[NodeOverload("Core.Operators.GreaterOrEqual")]
[NodeCategory("Operators")]
public class GreaterOrEqual_Int3 : ValueFunctionNode<ExecutionContext, bool3>
{
    public ValueArgument<int3> A;

    public ValueArgument<int3> B;

    protected override bool3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) >= B.Evaluate(context);
    }
}

/// <summary>
/// Bitwise AND per component on signed integers, e.g. 6 &amp; 3 gives 2.
/// </summary>
[NodeName("AND", true)]
[NodeOverload("Core.Operators.AND")]
[NodeCategory("Operators/Boolean")]
public class AND_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int3> A;

    public ValueArgument<int3> B;

    /// <summary>
    /// Each component of the default is -1, which has every bit set, the sign bit included.
    /// </summary>
    public static int3 ADefault => ~int3.Zero;

    /// <summary>
    /// B shares A's all-bits default, so with both defaults the result is -1 in each component.
    /// </summary>
    public static int3 BDefault => ~int3.Zero;

    protected override int3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) & B.Evaluate(context);
    }
}

/// <summary>
/// List-input AND: operands are ANDed together in index order.
/// </summary>
[NodeCategory("Operators/Boolean")]
[NodeName("AND", false)]
[NodeOverload("Core.Operators.MultiAND")]
public class AND_Multi_Int3 : ValueFunctionNode<ExecutionContext, int3> {
    public readonly ValueArgumentList<int3> Operands;

    /// <summary>
    /// All bits set is the identity for AND, so an operand equal to this default does not change
    /// the result.
    /// </summary>
    public static int3 OperandsDefault => ~int3.Zero;

    public AND_Multi_Int3()
    {
        Operands = new ValueArgumentList<int3>();
    }

    protected override int3 Compute(ExecutionContext context)
    {
        // An empty list yields zero, not the all-bits value of OperandsDefault.
        if (Operands.Count == 0)
        {
            return int3.Zero;
        }
        // Operand zero seeds the result and the loop starts at one, so a single operand is
        // returned as is.
        int3 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result &= Operands.ReadValue(i, context);
        }
        return result;
    }
}

/// <summary>
/// Bitwise OR per component, e.g. 5 | 3 gives 7.
/// </summary>
[NodeCategory("Operators/Boolean")]
[NodeName("OR", true)]
[NodeOverload("Core.Operators.OR")]
public class OR_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int3> A;

    public ValueArgument<int3> B;

    protected override int3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) | B.Evaluate(context);
    }
}

/// <summary>
/// List-input OR, folded in index order.
/// </summary>
[NodeName("OR", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiOR")]
public class OR_Multi_Int3 : ValueFunctionNode<ExecutionContext, int3> {
    public readonly ValueArgumentList<int3> Operands;

    public OR_Multi_Int3()
    {
        Operands = new ValueArgumentList<int3>();
    }

    protected override int3 Compute(ExecutionContext context)
    {
        // An empty list returns zero, the same value as an OR over no bits.
        if (Operands.Count == 0)
        {
            return int3.Zero;
        }
        int3 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            // Operands (1,0,0), (2,0,0) and (4,0,0) fold to (7,0,0).
            result |= Operands.ReadValue(i, context);
        }
        return result;
    }
}

/// <summary>
/// Bitwise XOR per component, e.g. 6 ^ 3 gives 5.
/// </summary>
[NodeName("XOR", true)]
[NodeOverload("Core.Operators.XOR")]
[NodeCategory("Operators/Boolean")]
public class XOR_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int3> A;

    public ValueArgument<int3> B;

    protected override int3 Compute(ExecutionContext context)
    {
        return A.Evaluate(context) ^ B.Evaluate(context);
    }
}

/// <summary>
/// List-input XOR: a result bit is set where an odd number of operands set it.
/// </summary>
[NodeCategory("Operators/Boolean")]
[NodeName("XOR", false)]
[NodeOverload("Core.Operators.MultiXOR")]
public class XOR_Multi_Int3 : ValueFunctionNode<ExecutionContext, int3> {
    public readonly ValueArgumentList<int3> Operands;

    public XOR_Multi_Int3()
    {
        Operands = new ValueArgumentList<int3>();
    }

    protected override int3 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            // An empty list gives zero, the XOR identity.
            return int3.Zero;
        }
        int3 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            // Operands (1,1,1), (1,0,0) and (1,1,0) fold to (1,0,1).
            result ^= Operands.ReadValue(i, context);
        }
        return result;
    }
}
