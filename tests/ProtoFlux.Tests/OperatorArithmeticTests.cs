/*
 * Checks operator nodes on scalars, vectors, colours and booleans, including what unconnected
 * inputs contribute. Each test wires constant host inputs into operators and compares every
 * output, component by component, with a hand-worked value through Eval.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution.Nodes.Operators;
using Xunit;

namespace ProtoFlux.Tests;

public class OperatorArithmeticTests
{
    /// <summary>
    /// Each evaluation gets its own new context; the unmanaged constraint matches the value types
    /// read through EvaluateValue.
    /// </summary>
    private static T Eval<T>(Graph g, IOutput output) where T : unmanaged =>
        g.Runtime.EvaluateValue<T>(output, new TestContext());

    [Fact]
    public void ScalarArithmeticWithDefaultsAndAGuardedDivisionByZero()
    {
        var g = new Graph();
        var seven = g.Value(7);
        var two = g.Value(2);
        var zero = g.Value(0);

        var add = g.Add<ValueAdd<int>>();
        g.Connect(add, "A", seven);
        g.Connect(add, "B", two);
        var sub = g.Add<ValueSub<float>>();
        g.Connect(sub, "A", g.Value(1.5f));
        g.Connect(sub, "B", g.Value(4f));
        // B is left unconnected, and the expected 7 shows that it counts as 1 for multiplication.
        var mul = g.Add<ValueMul<int>>();
        g.Connect(mul, "A", seven);
        var div = g.Add<ValueDiv<int>>();
        g.Connect(div, "A", seven);
        g.Connect(div, "B", two);
        var divByZero = g.Add<ValueDiv<int>>();
        g.Connect(divByZero, "A", seven);
        g.Connect(divByZero, "B", zero);

        Assert.Equal(9, Eval<int>(g, add));
        Assert.Equal(-2.5f, Eval<float>(g, sub));
        Assert.Equal(7, Eval<int>(g, mul));
        // Integer division truncates, so 7 / 2 gives 3.
        Assert.Equal(3, Eval<int>(g, div));
        // Dividing an int by zero is expected to give 0 rather than throw.
        Assert.Equal(0, Eval<int>(g, divByZero));
    }

    [Fact]
    public void VectorAndMixedScalarVectorArithmetic()
    {
        var g = new Graph();
        var v = g.Value(new int3(1, 2, 3));
        var ten = g.Value(10);

        // The scalar applies to every component: (1,2,3) + 10 = (11,12,13). With the scalar first,
        // 10 − (1,2,3) = (9,8,7).
        var add = g.Add<Add_Int3_Int>();
        g.Connect(add, "A", v);
        g.Connect(add, "B", ten);
        var sub = g.Add<Sub_Int_Int3>();
        g.Connect(sub, "A", ten);
        g.Connect(sub, "B", v);
        var vectorSub = g.Add<ValueSub<float3>>();
        g.Connect(vectorSub, "A", g.Value(new float3(5f, 5f, 5f)));
        g.Connect(vectorSub, "B", g.Value(new float3(1f, 2f, 3f)));
        // B is unconnected here too, and the vector comes back unchanged, so the default scalar
        // again acts as 1.
        var mul = g.Add<Mul_Long4_Long>();
        g.Connect(mul, "A", g.Value(new long4(1, -2, 3, -4)));
        // Unsigned division truncates, so 41 / 10 gives 4.
        var divide = g.Add<Div_Ulong4_Ulong>();
        g.Connect(divide, "A", g.Value(new ulong4(10, 20, 30, 41)));
        g.Connect(divide, "B", g.Value(10UL));
        // A is unconnected and acts as 1, which makes this a reciprocal: 1/4 = 0.25, and float
        // division by 0 gives positive infinity.
        var reciprocal = g.Add<Div_Float_Float2>();
        g.Connect(reciprocal, "B", g.Value(new float2(4f, 0f)));
        // The scalar is added to all four channels, alpha included, so alpha goes from 0.75 to 1.
        var color = g.Add<Add_Float_ColorX>();
        g.Connect(color, "A", g.Value(0.25f));
        g.Connect(color, "B", g.Value(new colorX(0.5f, 0.25f, 0f, 0.75f, ColorProfile.sRGB)));

        Assert.Equal(new int3(11, 12, 13), Eval<int3>(g, add));
        Assert.Equal(new int3(9, 8, 7), Eval<int3>(g, sub));
        Assert.Equal(new float3(4f, 3f, 2f), Eval<float3>(g, vectorSub));
        Assert.Equal(new long4(1, -2, 3, -4), Eval<long4>(g, mul));
        Assert.Equal(new ulong4(1, 2, 3, 4), Eval<ulong4>(g, divide));
        var r = Eval<float2>(g, reciprocal);
        Assert.Equal(0.25f, r.x);
        Assert.True(float.IsPositiveInfinity(r.y));
        var c = Eval<colorX>(g, color);
        Assert.Equal(new[] { 0.75f, 0.5f, 0.25f, 1f }, new[] { c.r, c.g, c.b, c.a });
    }

    /// <summary>
    /// Comparing (1,5,3) with (2,4,3): 3 &lt; 3 fails, so less-than gives (T,F,F) while
    /// less-or-equal gives (T,F,T). The mask takes OnTrue where the mask is true and OnFalse
    /// elsewhere, giving (1, 4, 3).
    /// </summary>
    [Fact]
    public void VectorComparisonsGiveOneBoolPerComponentAndDriveAMask()
    {
        var g = new Graph();
        var a = g.Value(new int3(1, 5, 3));
        var b = g.Value(new int3(2, 4, 3));

        var less = g.Add<LessThan_Int3>();
        g.Connect(less, "A", a);
        g.Connect(less, "B", b);
        var lessOrEqual = g.Add<LessOrEqual_Int3>();
        g.Connect(lessOrEqual, "A", a);
        g.Connect(lessOrEqual, "B", b);
        var mask = g.Add<Mask_Int3>();
        g.Connect(mask, "OnTrue", a);
        g.Connect(mask, "OnFalse", b);
        g.Connect(mask, "Mask", lessOrEqual);
        var channels = g.Add<GreaterOrEqual_Color>();
        g.Connect(channels, "A", g.Value(new color(0.5f, 0.2f, 1f, 1f)));
        g.Connect(channels, "B", g.Value(new color(0.5f, 0.3f, 0f, 1f)));
        // The comparison must be unsigned: ulong.MaxValue > 1 is true, but the same bits read as a
        // signed −1 would make it false.
        var unsigned = g.Add<GreaterThan_Ulong4>();
        g.Connect(unsigned, "A", g.Value(new ulong4(ulong.MaxValue, 0, 7, 8)));
        g.Connect(unsigned, "B", g.Value(new ulong4(1, 0, 8, 7)));

        Assert.Equal(new bool3(true, false, false), Eval<bool3>(g, less));
        Assert.Equal(new bool3(true, false, true), Eval<bool3>(g, lessOrEqual));
        Assert.Equal(new int3(1, 4, 3), Eval<int3>(g, mask));
        Assert.Equal(new bool4(true, false, true, true), Eval<bool4>(g, channels));
        Assert.Equal(new bool4(true, false, false, true), Eval<bool4>(g, unsigned));
    }

    /// <summary>
    /// AND with B unconnected returns A unchanged, so B defaults to all true. XNOR is true wherever
    /// the two components match.
    /// </summary>
    [Fact]
    public void BooleanLogicOnVectors()
    {
        var g = new Graph();
        var a = g.Value(new bool3(true, true, false));
        var b = g.Value(new bool3(true, false, false));
        var c = g.Value(new bool3(true, true, true));

        var and = g.Add<AND_Bool3>();
        g.Connect(and, "A", a);
        var xnor = g.Add<XNOR_Bool3>();
        g.Connect(xnor, "A", a);
        g.Connect(xnor, "B", b);
        // Each ConnectListInput call appends one operand. AND over the three rows is (T,F,F), so
        // NAND is (F,T,T).
        var nand = g.Add<NAND_Multi_Bool3>();
        foreach (var operand in new[] { a, b, c })
            Assert.True(g.Runtime.ConnectListInput(nand, "Operands", operand).connected);
        var bits = g.Add<XOR_Multi_Int4>();
        // XOR per component: 1100 ^ 1010 = 0110, −1 ^ 0 = −1, 0 ^ −1 = −1, and 5 ^ 5 = 0.
        Assert.True(g.Runtime.ConnectListInput(bits, "Operands", g.Value(new int4(0b1100, -1, 0, 5))).connected);
        Assert.True(g.Runtime.ConnectListInput(bits, "Operands", g.Value(new int4(0b1010, 0, -1, 5))).connected);
        // B is unconnected, and the expected result is the bitwise complement of A, the same as
        // NOR against zero.
        var nor = g.Add<NOR_Uint4>();
        g.Connect(nor, "A", g.Value(new uint4(0, 1, uint.MaxValue, 0xF0)));

        Assert.Equal(new bool3(true, true, false), Eval<bool3>(g, and));
        Assert.Equal(new bool3(true, false, true), Eval<bool3>(g, xnor));
        Assert.Equal(new bool3(false, true, true), Eval<bool3>(g, nand));
        Assert.Equal(new int4(0b0110, -1, -1, 0), Eval<int4>(g, bits));
        Assert.Equal(new uint4(uint.MaxValue, ~1u, 0, ~0xF0u), Eval<uint4>(g, nor));
    }
}
