/*
 * Each test builds one Graph and adds operator, packing, mask and bit nodes. It wires constant
 * values into named inputs with Connect, or into list inputs with ConnectListInput. It then
 * evaluates chosen outputs through the graph's runtime and compares them with hand-worked results.
 * All wiring is finished before the first evaluation. Several assertions expect an unconnected
 * input or an empty list slot to supply the node's default.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution.Nodes.Binary;
using ProtoFlux.Runtimes.Execution.Nodes.Operators;
using Xunit;

namespace ProtoFlux.Tests;

public class OperatorMultiAndPackingTests
{
    /// <summary>
    /// Each call evaluates the output with a new TestContext, so no context object is reused
    /// between assertions.
    /// </summary>
    private static T Eval<T>(Graph g, IOutput output) where T : unmanaged =>
        g.Runtime.EvaluateValue<T>(output, new TestContext());

    /// <summary>
    /// Attaches each source to the node's "Operands" list input in the given order. It asserts that
    /// every connection succeeded, so a failed wiring stops the test during setup rather than
    /// surfacing later as a wrong value.
    /// </summary>
    private static void Operands(Graph g, INode node, params IOutput[] sources)
    {
        foreach (var source in sources)
            Assert.True(g.Runtime.ConnectListInput(node, "Operands", source).connected);
    }

    [Fact]
    public void MultiInputNodesFoldSeveralOperandsAndUnconnectedOnesTakeTheListDefault()
    {
        var g = new Graph();
        var and = g.Add<AND_Multi_Long4>();
        Operands(g, and, g.Value(new long4(0b1111, -1, 5, -8)), g.Value(new long4(0b1010, -1, 3, -1)));
        // Adds an operand slot with nothing connected. The expected AND result equals the AND of
        // the two wired operands alone, so this slot must not clear any bit.
        and.Operands.AddInput(null);
        var xor = g.Add<XOR_Multi_Int2>();
        Operands(g, xor, g.Value(new int2(0b1100, 7)), g.Value(new int2(0b1010, 7)), g.Value(new int2(1, 7)));
        // The expected XOR is 0b1100 ^ 0b1010 ^ 1 = 0b0111 and 7 ^ 7 ^ 7 = 7, the same as with the
        // three wired operands alone, so this empty slot must not flip any bit.
        xor.Operands.AddInput(null);
        var nor = g.Add<NOR_Multi_Long2>();
        Operands(g, nor, g.Value(new long2(1, 0)), g.Value(new long2(2, 0)));
        var or = g.Add<OR_Multi_Uint3>();
        Operands(g, or, g.Value(new uint3(1, 0, 8)), g.Value(new uint3(2, 0, 8)));
        var andBools = g.Add<AND_Multi_Bool2>();
        Operands(g, andBools, g.Value(new bool2(true, false)), g.Value(new bool2(true, true)));
        var xnorBools = g.Add<XNOR_Multi_Bool4>();
        Operands(g, xnorBools, g.Value(new bool4(true, true, false, false)), g.Value(new bool4(true, false, true, false)));
        // No operands are connected at all; the expected value for this NAND is bool4.True.
        var empty = g.Add<NAND_Multi_Bool4>();

        Assert.Equal(new long4(0b1010, -1, 1, -8), Eval<long4>(g, and));
        Assert.Equal(new int2(0b0111, 7), Eval<int2>(g, xor));
        // NOR gives ~(1 | 2) = ~3 in the first lane and ~(0 | 0) = -1 in the second.
        Assert.Equal(new long2(~3L, -1L), Eval<long2>(g, nor));
        Assert.Equal(new uint3(3, 0, 8), Eval<uint3>(g, or));
        Assert.Equal(new bool2(true, false), Eval<bool2>(g, andBools));
        // XNOR is true where both inputs agree: lanes (t,t) and (f,f) give true, the mixed lanes
        // give false.
        Assert.Equal(new bool4(true, false, false, true), Eval<bool4>(g, xnorBools));
        Assert.Equal(bool4.True, Eval<bool4>(g, empty));
    }

    [Fact]
    public void PackingAndUnpackingVectorsAndMatrices()
    {
        var g = new Graph();
        var pack = g.Add<Pack_Int4>();
        // Z is left unconnected, and the expected int4 has 0 in that lane.
        g.Connect(pack, "X", g.Value(3));
        g.Connect(pack, "Y", g.Value(-4));
        g.Connect(pack, "W", g.Value(int.MaxValue));
        var unpack = g.Add<Unpack_Int4>();
        g.Connect(unpack, "V", pack);
        var packFloats = g.Add<Pack_Float4>();
        g.Connect(packFloats, "X", g.Value(1.5f));
        // Y and Z stay unconnected, so the packed value is (1.5, 0, 0, -2). Scaling by 2 makes it
        // (3, 0, 0, -4).
        g.Connect(packFloats, "W", g.Value(-2f));
        var scaled = g.Add<Mul_Float4_Float>();
        g.Connect(scaled, "A", packFloats);
        g.Connect(scaled, "B", g.Value(2f));
        var unpackFloats = g.Add<Unpack_Float4>();
        g.Connect(unpackFloats, "V", scaled);
        var rows = g.Add<PackRows_Float3x3>();
        g.Connect(rows, "Row0", g.Value(new float3(1f, 2f, 3f)));
        g.Connect(rows, "Row1", g.Value(new float3(0f, 1f, 0f)));
        g.Connect(rows, "Row2", g.Value(new float3(4f, 0f, -1f)));
        var element = g.Add<MatrixElement_Float3x3>();
        g.Connect(element, "Matrix", rows);
        // Only Row is set. The expected value 4 is row 2, column 0, so the unconnected Column acts
        // as 0.
        g.Connect(element, "Row", g.Value(2));
        var outside = g.Add<MatrixElement_Float3x3>();
        g.Connect(outside, "Matrix", rows);
        // Column 3 lies outside the 3x3 matrix, and the expected result is 0f.
        g.Connect(outside, "Column", g.Value(3));
        // Each output lane is a row dotted with (1,1,2): row 0 gives 1+2+6 = 9, row 1 gives 1, row
        // 2 gives 4+0-2 = 2.
        var transformed = g.Add<Mul_Float3x3_Float3>();
        g.Connect(transformed, "A", rows);
        g.Connect(transformed, "B", g.Value(new float3(1f, 1f, 2f)));
        var quarterTurn = g.Add<Pack_FloatQ>();
        // With X and Y unconnected, Z = W = sqrt(0.5) forms a unit quaternion for a quarter turn
        // about Z. It maps (1,2,3) to (-2,1,3).
        g.Connect(quarterTurn, "Z", g.Value(MathF.Sqrt(0.5f)));
        g.Connect(quarterTurn, "W", g.Value(MathF.Sqrt(0.5f)));
        var rotated = g.Add<Mul_FloatQ_Float3>();
        g.Connect(rotated, "A", quarterTurn);
        g.Connect(rotated, "B", g.Value(new float3(1f, 2f, 3f)));

        Assert.Equal(new int4(3, -4, 0, int.MaxValue), Eval<int4>(g, pack));
        Assert.Equal(-4, Eval<int>(g, unpack.Y));
        Assert.Equal(0, Eval<int>(g, unpack.Z));
        Assert.Equal(3f, Eval<float>(g, unpackFloats.X));
        Assert.Equal(0f, Eval<float>(g, unpackFloats.Y));
        Assert.Equal(-4f, Eval<float>(g, unpackFloats.W));
        Assert.Equal(4f, Eval<float>(g, element));
        Assert.Equal(0f, Eval<float>(g, outside));
        Assert.Equal(new float3(9f, 1f, 2f), Eval<float3>(g, transformed));
        var r = Eval<float3>(g, rotated);
        // The lanes are compared within 1e-5 because the sqrt-based quaternion does not give exact
        // floats.
        Assert.Equal(new[] { -2f, 1f, 3f }, new[] { r.x, r.y, r.z }, (a, b) => MathF.Abs(a - b) < 1e-5f);
    }

    [Fact]
    public void MasksPickEachComponentFromOnTrueOrOnFalse()
    {
        var g = new Graph();
        // Per lane: 1<2 is true, 5<5 is false, -3<0 is true, 0<-1 is false. The mask therefore
        // picks 10, -20, 30 and -40.
        var less = g.Add<LessThan_Long4>();
        g.Connect(less, "A", g.Value(new long4(1, 5, -3, 0)));
        g.Connect(less, "B", g.Value(new long4(2, 5, 0, -1)));
        var mask = g.Add<Mask_Long4>();
        g.Connect(mask, "OnTrue", g.Value(new long4(10, 20, 30, 40)));
        g.Connect(mask, "OnFalse", g.Value(new long4(-10, -20, -30, -40)));
        g.Connect(mask, "Mask", less);
        // OnFalse is unconnected, so the lanes whose mask is false come out as 0.
        var floats = g.Add<Mask_Float3>();
        g.Connect(floats, "OnTrue", g.Value(new float3(1f, 2f, 3f)));
        g.Connect(floats, "Mask", g.Value(new bool3(false, true, false)));
        var colors = g.Add<Mask_Color32>();
        g.Connect(colors, "OnTrue", g.Value(new color32(255, 255, 255, 255)));
        g.Connect(colors, "OnFalse", g.Value(new color32(1, 2, 3, 4)));
        g.Connect(colors, "Mask", g.Value(new bool4(true, false, false, true)));

        Assert.Equal(new long4(10, -20, 30, -40), Eval<long4>(g, mask));
        Assert.Equal(new float3(0f, 2f, 0f), Eval<float3>(g, floats));
        Assert.Equal(new color32(255, 2, 3, 255), Eval<color32>(g, colors));
    }

    [Fact]
    public void BitNodesComposeExtractAddCountAndReinterpret()
    {
        var g = new Graph();
        // Setting bits 0, 2 and 31 gives 1 + 4 + int.MinValue, which is int.MinValue | 5.
        var compose = g.Add<ComposeBits_int>();
        g.Connect(compose, "Bit0", g.Value(true));
        g.Connect(compose, "Bit2", g.Value(true));
        g.Connect(compose, "Bit31", g.Value(true));
        var extract = g.Add<ExtractBits_int>();
        g.Connect(extract, "Integer", compose);
        var composeUlong = g.Add<ComposeBits_ulong>();
        g.Connect(composeUlong, "Bit63", g.Value(true));
        g.Connect(composeUlong, "Bit31", g.Value(true));
        // The inputs are 1 + 1 + 1 = 3, binary 11, so both the sum bit Y and CarryOut are true.
        var adder = g.Add<Adder>();
        g.Connect(adder, "A", g.Value(true));
        g.Connect(adder, "B", g.Value(true));
        g.Connect(adder, "CarryIn", g.Value(true));
        var counter = g.Add<BooleanCounter>();
        foreach (var bit in new[] { true, false, true })
            Assert.True(g.Runtime.ConnectListInput(counter, "Booleans", g.Value(bit)).connected);
        // The empty slot counts toward TotalCount and FalseCount: 3 wired values plus this slot
        // give 4, with 2 true and 2 false.
        counter.Booleans.AddInput(null);
        // The node reinterprets the IEEE 754 bits of 1f. Sign 0, exponent 127 and mantissa 0 give
        // 0x3F800000.
        var bits = g.Add<FloatAsUInt>();
        g.Connect(bits, "Value", g.Value(1f));

        Assert.Equal(int.MinValue | 5, Eval<int>(g, compose));
        Assert.True(Eval<bool>(g, extract.Bit2));
        Assert.False(Eval<bool>(g, extract.Bit1));
        Assert.True(Eval<bool>(g, extract.Bit31));
        Assert.Equal((1UL << 63) | (1UL << 31), Eval<ulong>(g, composeUlong));
        Assert.True(Eval<bool>(g, adder.Y));
        Assert.True(Eval<bool>(g, adder.CarryOut));
        Assert.Equal(2, Eval<int>(g, counter.TrueCount));
        Assert.Equal(2, Eval<int>(g, counter.FalseCount));
        Assert.Equal(4, Eval<int>(g, counter.TotalCount));
        Assert.Equal(0x3F800000u, Eval<uint>(g, bits));
    }
}
