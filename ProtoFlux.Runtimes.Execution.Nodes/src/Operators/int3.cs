/*
 * Defines ProtoFlux graph nodes that apply bitwise logic to int3 and long3 vectors and arithmetic,
 * vector measures, masking and comparison to long3 vectors. Each node reads its inputs with
 * ExecutionContextExtensions.ReadValue by position, and the positions follow the order the
 * argument fields are declared: in Mask_Long3, index 2 is the third field, the bool3 Mask. Most
 * nodes return one value from Compute. Unpack_Long3 instead writes three outputs in
 * ComputeOutputs. The list-based "Multi" nodes fold any number of operands left to right and
 * return a fixed value when the list is empty.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Inverts every bit of all three int components, so a component of 0 becomes -1 and -1 becomes 0.
/// </summary>
[NodeCategory("Operators/Boolean")]
[NodeName("NOT")]
[NodeOverload("Core.Operators.NOT")]
public class NOT_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int3> A;

    protected override int3 Compute(ExecutionContext context)
    {
        // Index 0 is A, the only argument.
        return ~ExecutionContextExtensions.ReadValue<int3>(0, context);
    }
}

[NodeCategory("Operators/Boolean")]
[NodeName("NAND")]
[NodeOverload("Core.Operators.NAND")]
public class NAND_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int3> A;

    public ValueArgument<int3> B;

    /// <summary>
    /// With both inputs at all bits set, NAND gives all zero bits until something is connected.
    /// </summary>
    public static int3 ADefault => ~int3.Zero;

    public static int3 BDefault => ~int3.Zero;

    protected override int3 Compute(ExecutionContext context)
    {
        // ANDs the two inputs first and then inverts the result, so a bit comes out clear only
        // where both inputs have it set.
        return ~(ExecutionContextExtensions.ReadValue<int3>(0, context) & ExecutionContextExtensions.ReadValue<int3>(1, context));
    }
}

/// <summary>
/// Variable-input NAND for int3. It ANDs every operand together and inverts the result once at the
/// end, rather than chaining two-input NANDs.
/// </summary>
[NodeName("NAND", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiNAND")]
public class NAND_Multi_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public readonly ValueArgumentList<int3> Operands = new ValueArgumentList<int3>();

    protected override int3 Compute(ExecutionContext context)
    {
        // With no operands connected the node returns all bits set, not the result of inverting an
        // all-ones AND identity.
        if (Operands.Count == 0)
        {
            return ~int3.Zero;
        }
        // The fold starts from the first operand, so a single operand X gives ~X.
        int3 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result &= Operands.ReadValue(i, context);
        }
        // The inversion comes after the loop; inverting inside it would compute a chain of NANDs,
        // which is a different function for three or more inputs.
        return ~result;
    }
}

[NodeCategory("Operators/Boolean")]
[NodeName("NOR")]
[NodeOverload("Core.Operators.NOR")]
public class NOR_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int3> A;

    public ValueArgument<int3> B;

    protected override int3 Compute(ExecutionContext context)
    {
        // A bit is set in the result only where neither input has it set.
        return ~(ExecutionContextExtensions.ReadValue<int3>(0, context) | ExecutionContextExtensions.ReadValue<int3>(1, context));
    }
}

[NodeCategory("Operators/Boolean")]
[NodeName("NOR", false)]
[NodeOverload("Core.Operators.MultiNOR")]
public class NOR_Multi_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public readonly ValueArgumentList<int3> Operands = new ValueArgumentList<int3>();

    protected override int3 Compute(ExecutionContext context)
    {
        // An empty list gives all bits set, the same as NOR over an all-zero input.
        if (Operands.Count == 0)
        {
            return ~int3.Zero;
        }
        int3 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            // ORs every operand in. The single inversion after the loop makes this a true
            // many-input NOR.
            result |= Operands.ReadValue(i, context);
        }
        return ~result;
    }
}

[NodeCategory("Operators/Boolean")]
[NodeName("XNOR")]
[NodeOverload("Core.Operators.XNOR")]
public class XNOR_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public ValueArgument<int3> A;

    public ValueArgument<int3> B;

    protected override int3 Compute(ExecutionContext context)
    {
        // Sets a bit where the two inputs agree; for example, 0b1100 XNOR 0b1010 leaves the low
        // four bits as 0b1001.
        return ~(ExecutionContextExtensions.ReadValue<int3>(0, context) ^ ExecutionContextExtensions.ReadValue<int3>(1, context));
    }
}

[NodeCategory("Operators/Boolean")]
[NodeName("XNOR", false)]
[NodeOverload("Core.Operators.MultiXNOR")]
public class XNOR_Multi_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
    public readonly ValueArgumentList<int3> Operands = new ValueArgumentList<int3>();

    /// <summary>
    /// Inverts the XOR of all operands. A bit is therefore set where an even number of operands
    /// have it set. For example, with bits 1, 1 and 1 the XOR is 1, so the result bit is 0.
    /// </summary>
    protected override int3 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            // An empty list returns all bits set, matching an even count of zero.
            return ~int3.Zero;
        }
        int3 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result ^= Operands.ReadValue(i, context);
        }
        return ~result;
    }
}

/// <summary>
/// Builds a long3 from three scalar inputs, which are read in X, Y, Z order as indices 0, 1 and 2.
/// </summary>
[NodeName("Pack xyz", false)]
[NodeCategory("Operators/Packing")]
[NodeOverload("Core.Operators.Pack3")]
public class Pack_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long> X;

    public ValueArgument<long> Y;

    public ValueArgument<long> Z;

    protected override long3 Compute(ExecutionContext context)
    {
        return new long3(ExecutionContextExtensions.ReadValue<long>(0, context), ExecutionContextExtensions.ReadValue<long>(1, context), ExecutionContextExtensions.ReadValue<long>(2, context));
    }
}

/// <summary>
/// Splits a long3 into its components. A VoidNode has no single return value, so the three results
/// go out through ValueOutput fields.
/// </summary>
[NodeCategory("Operators/Packing")]
[NodeName("Unpack xyz", false)]
[NodeOverload("Core.Operators.Unpack3")]
public class Unpack_Long3 : VoidNode<ExecutionContext>
{
    public ValueArgument<long3> V;

    public readonly ValueOutput<long> X;

    public readonly ValueOutput<long> Y;

    public readonly ValueOutput<long> Z;

    /// <summary>
    /// The outputs are readonly fields, so they can only be created here; each is bound to this
    /// node so that Write in ComputeOutputs can store values for it.
    /// </summary>
    public Unpack_Long3()
    {
        X = new ValueOutput<long>(this);
        Y = new ValueOutput<long>(this);
        Z = new ValueOutput<long>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        // The vector is read once and the local copy feeds all three writes, so each output comes
        // from the same input value.
        long3 value = ExecutionContextExtensions.ReadValue<long3>(0, context);
        X.Write(value.x, context);
        Y.Write(value.y, context);
        Z.Write(value.z, context);
    }
}

[NodeName("+")]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Long3_Long : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long3> A;

    public ValueArgument<long> B;

    protected override long3 Compute(ExecutionContext context)
    {
        // Vector-plus-scalar form of Add; the long is combined with the long3 through the long3 +
        // long operator in Elements.Core.
        return ExecutionContextExtensions.ReadValue<long3>(0, context) + ExecutionContextExtensions.ReadValue<long>(1, context);
    }
}

[NodeName("+")]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Long_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long> A;

    public ValueArgument<long3> B;

    protected override long3 Compute(ExecutionContext context)
    {
        // The scalar is the left operand here. This overload shares the Add name with
        // Add_Long3_Long so that either operand order can be wired.
        return ExecutionContextExtensions.ReadValue<long>(0, context) + ExecutionContextExtensions.ReadValue<long3>(1, context);
    }
}

[NodeCategory("Operators")]
[NodeName("-")]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Long3_Long : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long3> A;

    public ValueArgument<long> B;

    protected override long3 Compute(ExecutionContext context)
    {
        return ExecutionContextExtensions.ReadValue<long3>(0, context) - ExecutionContextExtensions.ReadValue<long>(1, context);
    }
}

[NodeCategory("Operators")]
[NodeName("-")]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Long_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long> A;

    public ValueArgument<long3> B;

    protected override long3 Compute(ExecutionContext context)
    {
        // Operand order is kept: the scalar comes first, so this computes A - B, which is not the
        // same as Sub_Long3_Long with the inputs swapped.
        return ExecutionContextExtensions.ReadValue<long>(0, context) - ExecutionContextExtensions.ReadValue<long3>(1, context);
    }
}

[NodeCategory("Operators")]
[NodeName("×")]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Long3_Long : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long3> A;

    public ValueArgument<long> B;

    /// <summary>
    /// Defaults of one make the product of unconnected inputs one; with only A connected, the
    /// result is A unchanged.
    /// </summary>
    public static long3 ADefault => long3.One;

    public static long BDefault => 1L;

    protected override long3 Compute(ExecutionContext context)
    {
        return ExecutionContextExtensions.ReadValue<long3>(0, context) * ExecutionContextExtensions.ReadValue<long>(1, context);
    }
}

[NodeCategory("Operators")]
[NodeName("×")]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Long_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long> A;

    public ValueArgument<long3> B;

    public static long ADefault => 1L;

    public static long3 BDefault => long3.One;

    protected override long3 Compute(ExecutionContext context)
    {
        return ExecutionContextExtensions.ReadValue<long>(0, context) * ExecutionContextExtensions.ReadValue<long3>(1, context);
    }
}

[NodeCategory("Operators")]
[NodeName("÷")]
[NodeOverload("Core.Operators.Div")]
public class Div_Long3_Long : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long3> A;

    public ValueArgument<long> B;

    /// <summary>
    /// A divisor default of 1 means an unconnected B passes A through unchanged and does not divide
    /// by zero.
    /// </summary>
    public static long3 ADefault => long3.One;

    public static long BDefault => 1L;

    protected override long3 Compute(ExecutionContext context)
    {
        return ExecutionContextExtensions.ReadValue<long3>(0, context) / ExecutionContextExtensions.ReadValue<long>(1, context);
    }
}

[NodeCategory("Operators")]
[NodeName("÷")]
[NodeOverload("Core.Operators.Div")]
public class Div_Long_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long> A;

    public ValueArgument<long3> B;

    public static long ADefault => 1L;

    public static long3 BDefault => long3.One;

    protected override long3 Compute(ExecutionContext context)
    {
        // Here the long3 is the divisor, and its default long3.One keeps the divisor nonzero when
        // B is unconnected.
        return ExecutionContextExtensions.ReadValue<long>(0, context) / ExecutionContextExtensions.ReadValue<long3>(1, context);
    }
}

[NodeCategory("Operators/Vectors")]
[NodeName("|V|")]
[NodeOverload("Core.Operators.Magnitude")]
public class Magnitude_Long3 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<long3> A;

    protected override float Compute(ExecutionContext context)
    {
        // The result is a float, so lengths of large long components are rounded to float
        // precision.
        return ExecutionContextExtensions.ReadValue<long3>(0, context).Magnitude;
    }
}

[NodeCategory("Operators/Vectors")]
[NodeName("|V|<sup>2</sup>")]
[NodeOverload("Core.Operators.SqrMagnitude")]
public class SqrMagnitude_Long3 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<long3> A;

    protected override float Compute(ExecutionContext context)
    {
        // Returned as a float rather than a long. Squared components that exceed float's exact
        // integer range are rounded.
        return ExecutionContextExtensions.ReadValue<long3>(0, context).SqrMagnitude;
    }
}

[NodeCategory("Operators/Vectors")]
[NodeName("⋅<br><size=25%>(dot product)")]
[NodeOverload("Core.Operators.Dot")]
public class Dot_Long3 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<long3> A;

    public ValueArgument<long3> B;

    protected override float Compute(ExecutionContext context)
    {
        long3 value = ExecutionContextExtensions.ReadValue<long3>(0, context);
        // The long3 is converted to float3 before the dot product, so the calculation runs in
        // float, and components beyond 2^24 may lose precision before they are multiplied.
        float3 a = value;
        long3 value2 = ExecutionContextExtensions.ReadValue<long3>(1, context);
        float3 b = value2;
        return MathX.Dot(in a, in b);
    }
}

[NodeCategory("Operators/Vectors")]
[NodeName("°<br><size=25%>(angle)")]
[NodeOverload("Core.Operators.Angle")]
public class Angle_Long3 : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<long3> A;

    public ValueArgument<long3> B;

    protected override float Compute(ExecutionContext context)
    {
        long3 value = ExecutionContextExtensions.ReadValue<long3>(0, context);
        // Both vectors become float3 before MathX.Angle is called. A zero-length input leaves the
        // angle up to MathX.Angle.
        float3 a = value;
        long3 value2 = ExecutionContextExtensions.ReadValue<long3>(1, context);
        float3 b = value2;
        return MathX.Angle(in a, in b);
    }
}

[NodeName("Mask", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mask")]
public class Mask_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long3> OnTrue;

    public ValueArgument<long3> OnFalse;

    public ValueArgument<bool3> Mask;

    protected override long3 Compute(ExecutionContext context)
    {
        // The inputs are read in the order OnTrue (0), Mask (2), OnFalse (1). Mask is then called
        // on OnTrue with the bool3 and OnFalse, so the field order, not the read order, sets each
        // index.
        long3 value = ExecutionContextExtensions.ReadValue<long3>(0, context);
        bool3 arg = ExecutionContextExtensions.ReadValue<bool3>(2, context);
        long3 value2 = ExecutionContextExtensions.ReadValue<long3>(1, context);
        return value.Mask(arg, in value2);
    }
}

[NodeCategory("Operators")]
[NodeName("<")]
[NodeOverload("Core.Operators.LessThan")]
public class LessThan_Long3 : ValueFunctionNode<ExecutionContext, bool3>
{
    public ValueArgument<long3> A;

    public ValueArgument<long3> B;

    protected override bool3 Compute(ExecutionContext context)
    {
        // The comparison gives a bool3 with one result for each component, not a single bool for
        // the whole vector.
        return ExecutionContextExtensions.ReadValue<long3>(0, context) < ExecutionContextExtensions.ReadValue<long3>(1, context);
    }
}

[NodeCategory("Operators")]
[NodeName(">")]
[NodeOverload("Core.Operators.GreaterThan")]
public class GreaterThan_Long3 : ValueFunctionNode<ExecutionContext, bool3>
{
    public ValueArgument<long3> A;

    public ValueArgument<long3> B;

    protected override bool3 Compute(ExecutionContext context)
    {
        return ExecutionContextExtensions.ReadValue<long3>(0, context) > ExecutionContextExtensions.ReadValue<long3>(1, context);
    }
}

[NodeCategory("Operators")]
[NodeName("≤")]
[NodeOverload("Core.Operators.LessOrEqual")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Long3", null)]
public class LessOrEqual_Long3 : ValueFunctionNode<ExecutionContext, bool3>
{
    public ValueArgument<long3> A;

    public ValueArgument<long3> B;

    protected override bool3 Compute(ExecutionContext context)
    {
        return ExecutionContextExtensions.ReadValue<long3>(0, context) <= ExecutionContextExtensions.ReadValue<long3>(1, context);
    }
}

[NodeCategory("Operators")]
[NodeName("≥")]
[NodeOverload("Core.Operators.GreaterOrEqual")]
public class GreaterOrEqual_Long3 : ValueFunctionNode<ExecutionContext, bool3>
{
    public ValueArgument<long3> A;

    public ValueArgument<long3> B;

    protected override bool3 Compute(ExecutionContext context)
    {
        return ExecutionContextExtensions.ReadValue<long3>(0, context) >= ExecutionContextExtensions.ReadValue<long3>(1, context);
    }
}

[NodeCategory("Operators/Boolean")]
[NodeName("AND")]
[NodeOverload("Core.Operators.AND")]
public class AND_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long3> A;

    public ValueArgument<long3> B;

    /// <summary>
    /// With both defaults at all bits set, an unconnected input leaves the other input unchanged
    /// through AND.
    /// </summary>
    public static long3 ADefault => ~long3.Zero;

    public static long3 BDefault => ~long3.Zero;

    protected override long3 Compute(ExecutionContext context)
    {
        return ExecutionContextExtensions.ReadValue<long3>(0, context) & ExecutionContextExtensions.ReadValue<long3>(1, context);
    }
}

[NodeName("AND", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiAND")]
public class AND_Multi_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public readonly ValueArgumentList<long3> Operands = new ValueArgumentList<long3>();

    /// <summary>
    /// Each new operand starts with all bits set for the same reason as the two-input AND: a
    /// default entry does not clear bits from the others.
    /// </summary>
    public static long3 OperandsDefault => ~long3.Zero;

    protected override long3 Compute(ExecutionContext context)
    {
        // An empty list returns zero rather than the all-bits identity that OperandsDefault gives
        // to each new entry.
        if (Operands.Count == 0)
        {
            return long3.Zero;
        }
        // The loop starts from the first operand, so a single operand comes back as it is.
        long3 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result &= Operands.ReadValue(i, context);
        }
        return result;
    }
}

[NodeCategory("Operators/Boolean")]
[NodeName("OR")]
[NodeOverload("Core.Operators.OR")]
public class OR_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long3> A;

    public ValueArgument<long3> B;

    protected override long3 Compute(ExecutionContext context)
    {
        return ExecutionContextExtensions.ReadValue<long3>(0, context) | ExecutionContextExtensions.ReadValue<long3>(1, context);
    }
}

[NodeName("OR", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiOR")]
public class OR_Multi_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public readonly ValueArgumentList<long3> Operands = new ValueArgumentList<long3>();

    protected override long3 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            // With no operands the result is zero, which is also the OR identity.
            return long3.Zero;
        }
        long3 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result |= Operands.ReadValue(i, context);
        }
        return result;
    }
}

[NodeCategory("Operators/Boolean")]
[NodeName("XOR")]
[NodeOverload("Core.Operators.XOR")]
public class XOR_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long3> A;

    public ValueArgument<long3> B;

    protected override long3 Compute(ExecutionContext context)
    {
        return ExecutionContextExtensions.ReadValue<long3>(0, context) ^ ExecutionContextExtensions.ReadValue<long3>(1, context);
    }
}

[NodeName("XOR", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiXOR")]
public class XOR_Multi_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public readonly ValueArgumentList<long3> Operands = new ValueArgumentList<long3>();

    protected override long3 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            // With no operands the result is zero. With one operand it is that operand, and each
            // further operand toggles the bits it has set.
            return long3.Zero;
        }
        long3 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result ^= Operands.ReadValue(i, context);
        }
        return result;
    }
}

[NodeCategory("Operators/Boolean")]
[NodeName("NOT")]
[NodeOverload("Core.Operators.NOT")]
public class NOT_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long3> A;

    protected override long3 Compute(ExecutionContext context)
    {
        // Inverts every bit of all three long components.
        return ~ExecutionContextExtensions.ReadValue<long3>(0, context);
    }
}

[NodeCategory("Operators/Boolean")]
[NodeName("NAND")]
[NodeOverload("Core.Operators.NAND")]
public class NAND_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long3> A;

    public ValueArgument<long3> B;

    /// <summary>
    /// With both inputs at all bits set, NAND gives all zero bits until something is connected.
    /// </summary>
    public static long3 ADefault => ~long3.Zero;

    public static long3 BDefault => ~long3.Zero;

    protected override long3 Compute(ExecutionContext context)
    {
        // The AND happens before the inversion, so the result has a bit clear only where both A
        // and B have it set.
        return ~(ExecutionContextExtensions.ReadValue<long3>(0, context) & ExecutionContextExtensions.ReadValue<long3>(1, context));
    }
}

[NodeName("NAND", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiNAND")]
public class NAND_Multi_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public readonly ValueArgumentList<long3> Operands = new ValueArgumentList<long3>();

    protected override long3 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            // An empty list gives all bits set, unlike AND_Multi_Long3, which returns zero when
            // empty.
            return ~long3.Zero;
        }
        long3 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result &= Operands.ReadValue(i, context);
        }
        return ~result;
    }
}

[NodeCategory("Operators/Boolean")]
[NodeName("NOR")]
[NodeOverload("Core.Operators.NOR")]
public class NOR_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public ValueArgument<long3> A;

    public ValueArgument<long3> B;

    protected override long3 Compute(ExecutionContext context)
    {
        return ~(ExecutionContextExtensions.ReadValue<long3>(0, context) | ExecutionContextExtensions.ReadValue<long3>(1, context));
    }
}

[NodeCategory("Operators/Boolean")]
[NodeName("NOR", false)]
[NodeOverload("Core.Operators.MultiNOR")]
public class NOR_Multi_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
    public readonly ValueArgumentList<long3> Operands = new ValueArgumentList<long3>();

    protected override long3 Compute(ExecutionContext context)
    {
        if (Operands.Count == 0)
        {
            return ~long3.Zero;
        }
        long3 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++)
        {
            result |= Operands.ReadValue(i, context);
        }
        return ~result;
    }
}
