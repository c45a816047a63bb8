/*
 * Defines graph nodes that compute values over double3 vectors: approximate equality, NaN and
 * infinity tests, mixed scalar and vector arithmetic, magnitude, distance, dot and cross products,
 * masking and per-component comparisons. It also defines nodes that pack, unpack and reduce bool4
 * values. Each value node overrides Compute, reads its inputs from the execution context with
 * ReadValue, and returns one result. The index passed to ReadValue matches the order in which the
 * class declares its ValueArgument fields. The unpack node overrides ComputeOutputs instead and
 * writes several outputs. No Compute body stores anything on the node, so every evaluation reads
 * its inputs afresh.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using EnumsNET;
using Elements.Data;
using static ProtoFlux.Runtimes.Execution.ExecutionContextExtensions;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Tests whether two double3 values lie within a tolerance of each other and yields a single bool,
/// not a per-component result. The NodeOverload name groups this class with the other type variants
/// of the same operator.
/// </summary>
[NodeCategory("Operators")]
[NodeName("≈", false)]
[NodeOverload("Core.Operators.Approximately")]
public class Approximately_Double3 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<double3> A;

    public ValueArgument<double3> B;

    /// <summary>
    /// The tolerance that is handed to MathX.Approximately; being the third argument field, it is
    /// read at index 2.
    /// </summary>
    public ValueArgument<double> Epsilon;

    /// <summary>
    /// The default for Epsilon; the static property's name pairs it with the Epsilon field.
    /// </summary>
    public static double EpsilonDefault => 9.999999974752427E-07;

    protected override bool Compute(ExecutionContext context)
    {
        // Indices 0, 1 and 2 follow the declaration order A, B, Epsilon, so reordering the fields
        // would change which input each read returns.
        double3 a = ReadValue<double3>(0, context);
        double3 b = ReadValue<double3>(1, context);
        return MathX.Approximately(in a, in b, ReadValue<double>(2, context));
    }
}
/// <summary>
/// Gives the exact inverse of Approximately_Double3 for the same inputs and tolerance, which keeps
/// the two nodes consistent with each other.
/// </summary>
[NodeCategory("Operators")]
[NodeName("!≈", false)]
[NodeOverload("Core.Operators.ApproximatelyNot")]
public class ApproximatelyNot_Double3 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<double3> A;

    public ValueArgument<double3> B;

    public ValueArgument<double> Epsilon;

    public static double EpsilonDefault => 9.999999974752427E-07;

    protected override bool Compute(ExecutionContext context)
    {
        double3 a = ReadValue<double3>(0, context);
        double3 b = ReadValue<double3>(1, context);
        // Negates the same MathX.Approximately call rather than using a separate test, so the
        // result is true exactly when the approximate check fails.
        return !MathX.Approximately(in a, in b, ReadValue<double>(2, context));
    }
}
/// <summary>
/// Reduces the vector's NaN check to one bool through the double3 IsNaN property.
/// </summary>
[NodeCategory("Operators")]
[NodeName("Is NaN", true)]
[NodeOverload("Core.Operators.IsNaN")]
public class IsNaN_Double3 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<double3> Value;

    protected override bool Compute(ExecutionContext context)
    {
        return ReadValue<double3>(0, context).IsNaN;
    }
}
/// <summary>
/// Like IsNaN_Double3 but uses the IsInfinity property of double3; the result is again a single
/// bool.
/// </summary>
[NodeCategory("Operators")]
[NodeName("Is ∞", true)]
[NodeOverload("Core.Operators.IsInfinity")]
public class IsInfinity_Double3 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<double3> Value;

    protected override bool Compute(ExecutionContext context)
    {
        return ReadValue<double3>(0, context).IsInfinity;
    }
}
/// <summary>
/// The scalar B is combined with the vector A by the double3 + double operator.
/// </summary>
[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Double3_Double : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double3> A;

    public ValueArgument<double> B;

    protected override double3 Compute(ExecutionContext context)
    {
        return ReadValue<double3>(0, context) + ReadValue<double>(1, context);
    }
}
/// <summary>
/// Mirrors Add_Double3_Double with the scalar on the left, so either input order can be wired into
/// the shared Add overload.
/// </summary>
[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Double_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double> A;

    public ValueArgument<double3> B;

    protected override double3 Compute(ExecutionContext context)
    {
        return ReadValue<double>(0, context) + ReadValue<double3>(1, context);
    }
}
/// <summary>
/// Subtracts the scalar B from the vector A with the double3 - double operator.
/// </summary>
[NodeCategory("Operators")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Double3_Double : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double3> A;

    public ValueArgument<double> B;

    protected override double3 Compute(ExecutionContext context)
    {
        return ReadValue<double3>(0, context) - ReadValue<double>(1, context);
    }
}
/// <summary>
/// Here the scalar is on the left, so the operands are the other way round from Sub_Double3_Double
/// and the result is A - B, not B - A.
/// </summary>
[NodeCategory("Operators")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Double_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double> A;

    public ValueArgument<double3> B;

    protected override double3 Compute(ExecutionContext context)
    {
        return ReadValue<double>(0, context) - ReadValue<double3>(1, context);
    }
}
/// <summary>
/// Scales the vector A by the scalar B.
/// </summary>
[NodeCategory("Operators")]
[NodeName("×", true)]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Double3_Double : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double3> A;

    public ValueArgument<double> B;

    /// <summary>
    /// Both defaults are one, so with B left at 1.0 the product equals A, and with A at double3.One
    /// the product carries B in every component.
    /// </summary>
    public static double3 ADefault => double3.One;

    public static double BDefault => 1.0;

    protected override double3 Compute(ExecutionContext context)
    {
        return ReadValue<double3>(0, context) * ReadValue<double>(1, context);
    }
}
[NodeCategory("Operators")]
[NodeName("×", true)]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Double_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double> A;

    public ValueArgument<double3> B;

    public static double ADefault => 1.0;

    public static double3 BDefault => double3.One;

    protected override double3 Compute(ExecutionContext context)
    {
        return ReadValue<double>(0, context) * ReadValue<double3>(1, context);
    }
}
/// <summary>
/// Divides the vector A by the scalar B; B defaults to 1.0, so A / 1.0 returns A.
/// </summary>
[NodeCategory("Operators")]
[NodeName("÷", true)]
[NodeOverload("Core.Operators.Div")]
public class Div_Double3_Double : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double3> A;

    public ValueArgument<double> B;

    public static double3 ADefault => double3.One;

    public static double BDefault => 1.0;

    protected override double3 Compute(ExecutionContext context)
    {
        return ReadValue<double3>(0, context) / ReadValue<double>(1, context);
    }
}
/// <summary>
/// Puts the scalar on the left and divides it by the vector B; the operand order is the other way
/// round from Div_Double3_Double.
/// </summary>
[NodeCategory("Operators")]
[NodeName("÷", true)]
[NodeOverload("Core.Operators.Div")]
public class Div_Double_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double> A;

    public ValueArgument<double3> B;

    /// <summary>
    /// With both defaults, 1.0 / double3.One is evaluated, so an unwired node still has defined
    /// operands.
    /// </summary>
    public static double ADefault => 1.0;

    public static double3 BDefault => double3.One;

    protected override double3 Compute(ExecutionContext context)
    {
        return ReadValue<double>(0, context) / ReadValue<double3>(1, context);
    }
}
/// <summary>
/// Returns the vector's length as a double, for example 5 for (3, 4, 0).
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeName("|V|", true)]
[NodeOverload("Core.Operators.Magnitude")]
public class Magnitude_Double3 : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double3> A;

    protected override double Compute(ExecutionContext context)
    {
        return ReadValue<double3>(0, context).Magnitude;
    }
}
/// <summary>
/// Returns the squared length, for example 25 for (3, 4, 0), which is the square of what
/// Magnitude_Double3 returns for the same vector.
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeName("|V|<sup>2</sup>", true)]
[NodeOverload("Core.Operators.SqrMagnitude")]
public class SqrMagnitude_Double3 : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double3> A;

    protected override double Compute(ExecutionContext context)
    {
        return ReadValue<double3>(0, context).SqrMagnitude;
    }
}
/// <summary>
/// Delegates to MathX.Distance on A and B; the class has no NodeName attribute, unlike its
/// neighbours.
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Math.Distance")]
public class Distance_Double3 : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double3> A;

    public ValueArgument<double3> B;

    protected override double Compute(ExecutionContext context)
    {
        double3 a = ReadValue<double3>(0, context);
        double3 b = ReadValue<double3>(1, context);
        return MathX.Distance(in a, in b);
    }
}
/// <summary>
/// Returns the scalar dot product from MathX.Dot, for example 32 for (1, 2, 3) and (4, 5, 6).
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeName("⋅<br><size=25%>(dot product)", true)]
[NodeOverload("Core.Operators.Dot")]
public class Dot_Double3 : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double3> A;

    public ValueArgument<double3> B;

    protected override double Compute(ExecutionContext context)
    {
        double3 a = ReadValue<double3>(0, context);
        double3 b = ReadValue<double3>(1, context);
        return MathX.Dot(in a, in b);
    }
}
/// <summary>
/// Passes both vectors to MathX.Angle and returns its double result unchanged.
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeName("°<br><size=25%>(angle)", true)]
[NodeOverload("Core.Operators.Angle")]
public class Angle_Double3 : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double3> A;

    public ValueArgument<double3> B;

    protected override double Compute(ExecutionContext context)
    {
        double3 a = ReadValue<double3>(0, context);
        double3 b = ReadValue<double3>(1, context);
        return MathX.Angle(in a, in b);
    }
}
/// <summary>
/// Chooses per component between two vectors under a bool3 mask.
/// </summary>
[NodeCategory("Operators")]
[NodeName("Mask", false)]
[NodeOverload("Core.Operators.Mask")]
public class Mask_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    /// <summary>
    /// The declaration order is OnTrue, OnFalse, Mask, so OnTrue is index 0, OnFalse is 1 and Mask
    /// is 2.
    /// </summary>
    public ValueArgument<double3> OnTrue;

    public ValueArgument<double3> OnFalse;

    public ValueArgument<bool3> Mask;

    protected override double3 Compute(ExecutionContext context)
    {
        // The reads are not in index order: index 2 (Mask) is read before index 1 (OnFalse).
        // Because each read names its index, the order of reads does not change the result.
        double3 a = ReadValue<double3>(0, context);
        bool3 mask = ReadValue<bool3>(2, context);
        double3 onFalse = ReadValue<double3>(1, context);
        // The OnTrue vector calls Mask with the mask and the OnFalse vector to build the result.
        return a.Mask(mask, in onFalse);
    }
}
/// <summary>
/// Returns the Normalized property of the input vector.
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeName("Normalize", true)]
[NodeOverload("Core.Operators.Normalized")]
public class Normalized_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double3> A;

    protected override double3 Compute(ExecutionContext context)
    {
        return ReadValue<double3>(0, context).Normalized;
    }
}
/// <summary>
/// Delegates to MathX.Project with A first and B second, so swapping the inputs gives a different
/// result.
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Project")]
public class Project_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double3> A;

    public ValueArgument<double3> B;

    protected override double3 Compute(ExecutionContext context)
    {
        double3 a = ReadValue<double3>(0, context);
        double3 b = ReadValue<double3>(1, context);
        return MathX.Project(in a, in b);
    }
}
/// <summary>
/// The cross product depends on operand order: (1, 0, 0) × (0, 1, 0) gives (0, 0, 1), and swapping
/// the inputs reverses the sign.
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeName("×<br><size=25%>(cross product)", true)]
[NodeOverload("Core.Operators.Cross")]
public class Cross_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double3> A;

    public ValueArgument<double3> B;

    protected override double3 Compute(ExecutionContext context)
    {
        double3 a = ReadValue<double3>(0, context);
        double3 b = ReadValue<double3>(1, context);
        return MathX.Cross(in a, in b);
    }
}
/// <summary>
/// Hands A and B to MathX.ReflectVector in that order and returns the reflected double3.
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeName("Reflect", true)]
[NodeOverload("Core.Operators.Reflect")]
public class Reflect_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double3> A;

    public ValueArgument<double3> B;

    protected override double3 Compute(ExecutionContext context)
    {
        double3 a = ReadValue<double3>(0, context);
        double3 b = ReadValue<double3>(1, context);
        return MathX.ReflectVector(in a, in b);
    }
}
/// <summary>
/// Returns a bool3 rather than one bool, so each component is compared on its own. For example, (1,
/// 5, 3) &lt; (2, 2, 3) gives (true, false, false).
/// </summary>
[NodeCategory("Operators")]
[NodeName("<", true)]
[NodeOverload("Core.Operators.LessThan")]
public class LessThan_Double3 : ValueFunctionNode<ExecutionContext, bool3>
{
    public ValueArgument<double3> A;

    public ValueArgument<double3> B;

    /// <summary>
    /// To turn the per-component result into a single answer, feed it to a reduction over bool
    /// vectors.
    /// </summary>
    protected override bool3 Compute(ExecutionContext context)
    {
        return ReadValue<double3>(0, context) < ReadValue<double3>(1, context);
    }
}
/// <summary>
/// Same per-component bool3 shape as LessThan_Double3, using the &gt; operator.
/// </summary>
[NodeCategory("Operators")]
[NodeName(">", true)]
[NodeOverload("Core.Operators.GreaterThan")]
public class GreaterThan_Double3 : ValueFunctionNode<ExecutionContext, bool3>
{
    public ValueArgument<double3> A;

    public ValueArgument<double3> B;

    protected override bool3 Compute(ExecutionContext context)
    {
        return ReadValue<double3>(0, context) > ReadValue<double3>(1, context);
    }
}
/// <summary>
/// Uses &lt;= per component; the OldTypeName attribute also binds the type name it lists to this
/// class.
/// </summary>
[NodeCategory("Operators")]
[NodeName("≤", true)]
[NodeOverload("Core.Operators.LessOrEqual")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Double3")]
public class LessOrEqual_Double3 : ValueFunctionNode<ExecutionContext, bool3>
{
    public ValueArgument<double3> A;

    public ValueArgument<double3> B;

    protected override bool3 Compute(ExecutionContext context)
    {
        return ReadValue<double3>(0, context) <= ReadValue<double3>(1, context);
    }
}
/// <summary>
/// Uses &gt;= per component and returns a bool3 just like the other comparison nodes.
/// </summary>
[NodeCategory("Operators")]
[NodeName("≥", true)]
[NodeOverload("Core.Operators.GreaterOrEqual")]
public class GreaterOrEqual_Double3 : ValueFunctionNode<ExecutionContext, bool3>
{
    public ValueArgument<double3> A;

    public ValueArgument<double3> B;

    protected override bool3 Compute(ExecutionContext context)
    {
        return ReadValue<double3>(0, context) >= ReadValue<double3>(1, context);
    }
}
/// <summary>
/// Builds a bool4 from four separate bool inputs, read as X, Y, Z, W from indices 0 through 3.
/// </summary>
[NodeCategory("Operators/Packing")]
[NodeName("Pack xyzw", false)]
[NodeOverload("Core.Operators.Pack4")]
public class Pack_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
{
    public ValueArgument<bool> X;

    public ValueArgument<bool> Y;

    public ValueArgument<bool> Z;

    public ValueArgument<bool> W;

    protected override bool4 Compute(ExecutionContext context)
    {
        return new bool4(ReadValue<bool>(0, context), ReadValue<bool>(1, context), ReadValue<bool>(2, context), ReadValue<bool>(3, context));
    }
}
/// <summary>
/// Splits a bool4 into four bool outputs, so it derives from VoidNode and writes outputs rather
/// than returning a value.
/// </summary>
[NodeCategory("Operators/Packing")]
[NodeName("Unpack xyzw", false)]
[NodeOverload("Core.Operators.Unpack4")]
public class Unpack_Bool4 : VoidNode<ExecutionContext>
{
    public ValueArgument<bool4> V;

    public readonly ValueOutput<bool> X;

    public readonly ValueOutput<bool> Y;

    public readonly ValueOutput<bool> Z;

    public readonly ValueOutput<bool> W;

    /// <summary>
    /// Reads V once and writes each component to the matching output, so all four outputs come from
    /// the same input value.
    /// </summary>
    protected override void ComputeOutputs(ExecutionContext context)
    {
        bool4 v = ReadValue<bool4>(0, context);
        Write(X, v.x, context);
        Write(Y, v.y, context);
        Write(Z, v.z, context);
        Write(W, v.w, context);
    }

    /// <summary>
    /// The outputs are readonly, so the constructor is the only place they can be created; each one
    /// is bound to this node.
    /// </summary>
    public Unpack_Bool4()
    {
        X = new ValueOutput<bool>(this);
        Y = new ValueOutput<bool>(this);
        Z = new ValueOutput<bool>(this);
        W = new ValueOutput<bool>(this);
    }
}
/// <summary>
/// Reduces a bool4 to a single bool through its All method.
/// </summary>
[NodeCategory("Operators/Bool Vectors")]
[NodeName("All", true)]
[NodeOverload("Core.Operators.Bool.All")]
public class All_Bool4 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<bool4> V;

    protected override bool Compute(ExecutionContext context)
    {
        return ReadValue<bool4>(0, context).All();
    }
}
/// <summary>
/// Reduces a bool4 to a single bool through its Any method.
/// </summary>
[NodeCategory("Operators/Bool Vectors")]
[NodeName("Any", true)]
[NodeOverload("Core.Operators.Bool.Any")]
public class Any_Bool4 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<bool4> V;

    protected override bool Compute(ExecutionContext context)
    {
        return ReadValue<bool4>(0, context).Any();
    }
}
/// <summary>
/// Reduces a bool4 to a single bool through its None method.
/// </summary>
[NodeCategory("Operators/Bool Vectors")]
[NodeName("None", true)]
[NodeOverload("Core.Operators.Bool.None")]
public class None_Bool4 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<bool4> V;

    protected override bool Compute(ExecutionContext context)
    {
        return ReadValue<bool4>(0, context).None();
    }
}
/// <summary>
/// Folds the four components into one bool through the bool4 XOR method; the NodeOverload name
/// marks this as an across-elements Xor, not a two-input one.
/// </summary>
[NodeCategory("Operators/Bool Vectors")]
[NodeName("Xor", true)]
[NodeOverload("Core.Operators.Bool.XorElements")]
public class XorElements_Bool4 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<bool4> V;

    protected override bool Compute(ExecutionContext context)
    {
        return ReadValue<bool4>(0, context).XOR();
    }
}
