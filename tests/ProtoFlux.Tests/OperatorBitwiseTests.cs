/*
 * xUnit tests of bitwise, shift, rotate and arithmetic operator nodes over scalars and vector
 * types, fed by external value inputs. Each test wires sources by name or as list operands, sets
 * values, evaluates through the runtime, and compares with results computed by hand, including the
 * defaults taken by unconnected inputs. The last two tests check that ConnectInput either inserts
 * a cast, when overloading is off, or swaps the operator for its overload.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution.Nodes.Casts;
using ProtoFlux.Runtimes.Execution.Nodes.Operators;
using Xunit;

namespace ProtoFlux.Tests;

public class OperatorBitwiseTests
{
    [Fact]
    public void BitwiseNodesWorkPerComponentAndUnconnectedInputsTakeTheirDefaults()
    {
        var g = new Graph();
        var a = g.Add<ExternalValueInput<TestContext, uint3>>();
        var b = g.Add<ExternalValueInput<TestContext, uint3>>();
        a.SetValue(new uint3(0b1100, 0xFF, 0));
        b.SetValue(new uint3(0b1010, 0x0F, 7));
        var xor = g.Add<XOR_Uint3>();
        g.Connect(xor, "A", a);
        g.Connect(xor, "B", b);
        var xnor = g.Add<XNOR_Uint3>();
        g.Connect(xnor, "A", a);
        g.Connect(xnor, "B", b);

        var c = g.Add<ExternalValueInput<TestContext, int3>>();
        c.SetValue(new int3(5, -1, 0));
        var nand = g.Add<NAND_Int3>();
        // Only A is connected on the NAND, so B keeps its default.
        g.Connect(nand, "A", c);

        var p = g.Add<ExternalValueInput<TestContext, long3>>();
        var q = g.Add<ExternalValueInput<TestContext, long3>>();
        p.SetValue(new long3(0b0110, -1, 1));
        q.SetValue(new long3(0b0011, 8, 2));
        var and = g.Add<AND_Multi_Long3>();
        // ConnectListInput adds each source as a new element of the Operands list.
        g.Runtime.ConnectListInput(and, "Operands", p);
        g.Runtime.ConnectListInput(and, "Operands", q);
        var nor = g.Add<NOR_Multi_Long3>();
        g.Runtime.ConnectListInput(nor, "Operands", p);
        g.Runtime.ConnectListInput(nor, "Operands", q);
        // A multi NAND with no operands evaluates to all bits set.
        var empty = g.Add<NAND_Multi_Ulong2>();
        var andLong4 = g.Add<AND_Long4>();
        g.Connect(andLong4, "B", g.Value(new long4(-3, -1, long.MinValue, 6)));
        var open = g.Add<NAND_Long4>();

        var ctx = new TestContext();
        // XOR per component: 1100^1010=0110, 0xFF^0x0F=0xF0, 0^7=7.
        Assert.Equal(new uint3(0b0110, 0xF0, 7), g.Runtime.EvaluateValue<uint3>(xor, ctx));
        // XNOR is the NOT of XOR in each component.
        Assert.Equal(new uint3(~0b0110u, ~0xF0u, ~7u), g.Runtime.EvaluateValue<uint3>(xnor, ctx));
        // B is unconnected and defaults to all bits set, so NAND is the NOT of A, sign bit included.
        Assert.Equal(new int3(~5, 0, -1), g.Runtime.EvaluateValue<int3>(nand, ctx));
        // A is unconnected and defaults to all bits set, so AND returns B unchanged.
        Assert.Equal(new long4(-3, -1, long.MinValue, 6), g.Runtime.EvaluateValue<long4>(andLong4, ctx));
        // Both inputs default to all ones, so NAND gives the NOT of all ones, which is zero.
        Assert.Equal(long4.Zero, g.Runtime.EvaluateValue<long4>(open, ctx));
        // AND: 0110&0011=0010, -1&8=8, 1&2=0.
        Assert.Equal(new long3(0b0010, 8, 0), g.Runtime.EvaluateValue<long3>(and, ctx));
        // NOR: 0110|0011=0111 then NOT; -1|8=-1, whose NOT is 0; 1|2=3 then NOT.
        Assert.Equal(new long3(~0b0111L, 0, ~3L), g.Runtime.EvaluateValue<long3>(nor, ctx));
        Assert.Equal(ulong2.MaxValue, g.Runtime.EvaluateValue<ulong2>(empty, ctx));

        // An added but unconnected operand takes OperandsDefault (all bits set) and clears nothing.
        and.SetInputSource(new ElementRef(0, -1), null);
        Assert.Equal(new long3(0b0010, 8, 0), g.Runtime.EvaluateValue<long3>(and, new TestContext()));
    }

    [Fact]
    public void ShiftAndRotateNodesMoveBitsAndComponents()
    {
        var g = new Graph();
        var value = g.Add<ExternalValueInput<TestContext, int>>();
        var count = g.Add<ExternalValueInput<TestContext, int>>();
        value.SetValue(-8);
        count.SetValue(2);
        var left = g.Add<ShiftLeft_Int>();
        g.Connect(left, "A", value);
        g.Connect(left, "Shift", count);
        var right = g.Add<ShiftRight_Int>();
        g.Connect(right, "A", value);
        g.Connect(right, "Shift", count);
        var rol = g.Add<RotateLeft_Int>();
        g.Connect(rol, "A", value);
        g.Connect(rol, "Rotate", count);

        var flags = g.Add<ExternalValueInput<TestContext, bool3>>();
        var one = g.Add<ExternalValueInput<TestContext, int>>();
        flags.SetValue(new bool3(true, false, false));
        one.SetValue(1);
        var rol3 = g.Add<RotateLeft_Bool3>();
        g.Connect(rol3, "A", flags);
        g.Connect(rol3, "Rotate", one);
        var ror3 = g.Add<RotateRight_Bool3>();
        g.Connect(ror3, "A", flags);
        g.Connect(ror3, "Rotate", one);
        var still = g.Add<RotateRight_Bool3>();
        g.Connect(still, "A", flags);

        var ctx = new TestContext();
        // -8 shifted left by 2 is -32.
        Assert.Equal(-32, g.Runtime.EvaluateValue<int>(left, ctx));
        // The right shift keeps the sign, so -8 shifted right by 2 is -2.
        Assert.Equal(-2, g.Runtime.EvaluateValue<int>(right, ctx));
        // -8 is 0xFFFFFFF8: rotating left by 2 carries the two top ones round to the bottom.
        Assert.Equal(unchecked((int)0xFFFFFFE3), g.Runtime.EvaluateValue<int>(rol, ctx));
        // Rotating by one component moves x's true to y when going left, and wraps it round to z
        // when going right.
        Assert.Equal(new bool3(false, true, false), g.Runtime.EvaluateValue<bool3>(rol3, ctx));
        Assert.Equal(new bool3(false, false, true), g.Runtime.EvaluateValue<bool3>(ror3, ctx));
        // Rotate is unconnected, so its default of 0 leaves the components in place.
        Assert.Equal(new bool3(true, false, false), g.Runtime.EvaluateValue<bool3>(still, ctx));
    }

    [Fact]
    public void AnIntOperatorIntoAFloatOperatorGetsACastInserted()
    {
        var g = new Graph();
        var flag = g.Add<ExternalValueInput<TestContext, bool>>();
        flag.SetValue(true);
        // With the flag true, ZeroOneInt outputs 1.
        var zeroOne = g.Add<ZeroOneInt>();
        g.Connect(zeroOne, "Boolean", flag);
        var vector = g.Add<ExternalValueInput<TestContext, float2>>();
        vector.SetValue(new float2(0.25f, 3f));
        var sub = g.Add<Sub_Float_Float2>();
        g.Connect(sub, "B", vector);

        var result = g.Runtime.ConnectInput(sub, "A", zeroOne, overload: false);

        Assert.True(result.connected, result.failReason);
        // No overload is used, and a single Cast_int_To_float sits between zeroOne and A.
        Assert.Null(result.overload);
        var cast = Assert.IsType<Cast_int_To_float>(Assert.Single(result.conversions!).conversionNode);
        Assert.Same(cast, sub.GetInputSource(0));
        Assert.Same(zeroOne, cast.GetInputSource(0));
        // Scalar A minus each component: 1-0.25=0.75 and 1-3=-2.
        Assert.Equal(new float2(0.75f, -2f), g.Runtime.EvaluateValue<float2>(sub, new TestContext()));
    }

    [Fact]
    public void AnotherVectorTypeSwapsTheOperatorForItsOverload()
    {
        var g = new Graph();
        var a = g.Add<ExternalValueInput<TestContext, long3>>();
        var b = g.Add<ExternalValueInput<TestContext, long>>();
        a.SetValue(new long3(10, 20, 30));
        b.SetValue(4);
        var add = g.Add<Add_Long3_Long>();
        g.Connect(add, "A", a);
        g.Connect(add, "B", b);
        var sub = g.Add<Sub_Float2_Float>();

        // Overloading is allowed, so a long3 source into the Float2 A swaps sub for
        // Sub_Long3_Long.
        var result = g.Runtime.ConnectInput(sub, "A", add);

        Assert.True(result.connected, result.failReason);
        var swapped = Assert.Single(result.overload!.SwappedNodes);
        Assert.Same(sub, swapped.Key);
        var replacement = Assert.IsType<Sub_Long3_Long>(swapped.Value);
        Assert.DoesNotContain(sub, g.Runtime.Nodes);
        Assert.Same(add, replacement.GetInputSource(0));
        // The original B was unconnected, so b is wired to the replacement here.
        g.Connect(replacement, "B", b);
        // add gives (14,24,34), and subtracting 4 gives (10,20,30).
        Assert.Equal(new long3(10, 20, 30), g.Runtime.EvaluateValue<long3>(replacement, new TestContext()));
    }
}
