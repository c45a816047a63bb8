/*
 * Checks math, bounds, constant and quantity nodes by wiring constant inputs and evaluating one
 * output at a time. Make adds a node and connects each named input to its source. Eval reads a
 * value output with a fresh TestContext, so nothing but the inputs carries over between
 * evaluations. Several tests change an input with SetValue and evaluate again to cover the
 * out-of-range, zero or unparseable case.
 */
using Elements.Core;
using Elements.Quantity;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution.Nodes.Math;
using ProtoFlux.Runtimes.Execution.Nodes.Math.Bounds;
using ProtoFlux.Runtimes.Execution.Nodes.Math.Constants;
using ProtoFlux.Runtimes.Execution.Nodes.Math.Quantity;
using ProtoFlux.Runtimes.Execution.Nodes.Operators;
using Xunit;

namespace ProtoFlux.Tests;

public class MathNodeTests
{
    /// <summary>
    /// Each pair names an input port on the new node and the output that feeds it, and Connect
    /// matches the port by that name.
    /// </summary>
    private static N Make<N>(Graph g, params (string input, IOutput source)[] connections) where N : class, IExecutionNode<TestContext>, new()
    {
        var node = g.Add<N>();
        foreach (var (input, source) in connections)
            g.Connect(node, input, source);
        return node;
    }

    private static T Eval<T>(Graph g, IOutput output) where T : unmanaged => g.Runtime.EvaluateValue<T>(output, new TestContext());

    /// <summary>
    /// Rounding works per component. Floor of -1.5 is -2 and of 1.99 is 1; ceil of 0.01 is 1 and of
    /// -0.9 is 0.
    /// </summary>
    [Fact]
    public void TrigonometryAndRoundingWorkOnScalarsAndVectors()
    {
        var g = new Graph();
        Assert.Equal(0.5f, Eval<float>(g, Make<Sin_Float>(g, ("N", g.Value(MathF.PI / 6)))), 5);
        var sin = Eval<double2>(g, Make<Sin_Double2>(g, ("N", g.Value(new double2(Math.PI / 2, -Math.PI / 6)))));
        Assert.Equal(1.0, sin.x, 9);
        Assert.Equal(-0.5, sin.y, 9);
        // acos(√0.5) is π/4, checked in the x component.
        Assert.Equal(Math.PI / 4, Eval<double2>(g, Make<Acos_Double2>(g, ("N", g.Value(new double2(Math.Sqrt(0.5), 1))))).x, 9);

        Assert.Equal(3.0, Eval<double>(g, Make<Round_Double>(g, ("N", g.Value(2.7)))));
        Assert.Equal(new int3(-2, 1, 0), Eval<int3>(g, Make<FloorToInt_Double3>(g, ("N", g.Value(new double3(-1.5, 1.99, 0.2))))));
        Assert.Equal(new float4(-1, 2, 1, 0), Eval<float4>(g, Make<Ceil_Float4>(g, ("N", g.Value(new float4(-1.5f, 1.2f, 0.01f, -0.9f))))));
    }

    /// <summary>
    /// Remap and inverse lerp extrapolate: 5 in 0..10 maps to 150 and 15 maps to 250, while 5
    /// against 10..20 gives -0.5. ValueLerp clamps t = 1.5 and gives 20, while the unclamped lerp
    /// reaches 10 + 1.5·10 = 25.
    /// </summary>
    [Fact]
    public void RemapLerpAndInverseLerpInsideAndOutsideTheRange()
    {
        var g = new Graph();
        var value = g.Value(5f);
        var remap = Make<Remap_Float>(g, ("InMin", g.Value(0f)), ("InMax", g.Value(10f)), ("OutMin", g.Value(100f)), ("OutMax", g.Value(200f)), ("Value", value));
        var from = g.Value(10f);
        var to = g.Value(20f);
        var t = g.Value(0.25f);
        var lerp = Make<ValueLerp<float>>(g, ("From", from), ("To", to), ("Lerp", t));
        var unclamped = Make<ValueLerpUnclamped<float>>(g, ("From", from), ("To", to), ("Lerp", t));
        var cosine = Make<CosineLerp_Float3>(g, ("A", g.Value(float3.Zero)), ("B", g.Value(new float3(2, 4, 8))), ("Lerp", t));
        var inverse = Make<ValueInverseLerp<float>>(g, ("From", from), ("To", to), ("Value", value));

        Assert.Equal(150f, Eval<float>(g, remap));
        Assert.Equal(12.5f, Eval<float>(g, lerp));
        Assert.Equal(-0.5f, Eval<float>(g, inverse));
        // Cosine lerp eases t through (1 − cos(tπ)) / 2, about 0.146 at t = 0.25. Since A is zero,
        // this is applied to each component of B.
        var eased = (1f - MathF.Cos(0.25f * MathF.PI)) / 2f;
        Assert.Equal(new float3(2, 4, 8) * eased, Eval<float3>(g, cosine));

        value.SetValue(15f);
        t.SetValue(1.5f);
        Assert.Equal(250f, Eval<float>(g, remap));
        Assert.Equal(20f, Eval<float>(g, lerp));
        Assert.Equal(25f, Eval<float>(g, unclamped));
        Assert.Equal(0.5f, Eval<float>(g, inverse));
        // Per component: 5/10 = 0.5, 8/4 = 2 and -1/2 = -0.5, with none clamped.
        var perComponent = Make<InverseLerp_Float3>(g, ("From", g.Value(float3.Zero)), ("To", g.Value(new float3(10, 4, 2))), ("Value", g.Value(new float3(5, 8, -1))));
        Assert.Equal(new float3(0.5f, 2f, -0.5f), Eval<float3>(g, perComponent));
    }

    [Fact]
    public void DotCrossMagnitudeAndNormalizeIncludingTheZeroVector()
    {
        var g = new Graph();
        // The dot product of (1,2,3) and (4,5,6) is 4 + 10 + 18 = 32. (0,3,4) has length 5, so it
        // normalizes to (0, 0.6, 0.8).
        var a = g.Value(new float3(1, 2, 3));
        Assert.Equal(32f, Eval<float>(g, Make<Dot_Float3>(g, ("A", a), ("B", g.Value(new float3(4, 5, 6))))));
        Assert.Equal(new float3(0, 0, 1), Eval<float3>(g, Make<Cross_Float3>(g, ("A", g.Value(new float3(1, 0, 0))), ("B", g.Value(new float3(0, 1, 0))))));
        var v = g.Value(new float3(0, 3, 4));
        var magnitude = Make<Magnitude_Float3>(g, ("A", v));
        var normalized = Make<Normalized_Float3>(g, ("A", v));
        Assert.Equal(5f, Eval<float>(g, magnitude));
        Assert.Equal(new float3(0, 0.6f, 0.8f), Eval<float3>(g, normalized));

        // A zero vector is expected to give length 0 and to normalize to zero.
        v.SetValue(float3.Zero);
        Assert.Equal(0f, Eval<float>(g, magnitude));
        Assert.Equal(float3.Zero, Eval<float3>(g, normalized));

        // Feeding a double2 into the Float2 angle node makes ConnectInput swap in the Double2
        // variant. The swapped node is taken from SwappedNodes, and its To input is wired
        // afterwards. The angle from (1,0) to (0,1) is 90 degrees, or π/2.
        var degrees = g.Runtime.ConnectInput(g.Add<VectorDeltaAngle_Float2>(), "From", g.Value(new double2(1, 0))).overload!.SwappedNodes.Single().Value;
        var radians = g.Runtime.ConnectInput(g.Add<VectorDeltaAngleRad_Float2>(), "From", g.Value(new double2(1, 0))).overload!.SwappedNodes.Single().Value;
        g.Connect(degrees, "To", g.Value(new double2(0, 1)));
        g.Connect(radians, "To", g.Value(new double2(0, 1)));
        Assert.Equal(90, Eval<double>(g, Assert.IsType<VectorDeltaAngle_Double2>(degrees)), 6);
        Assert.Equal(Math.PI / 2, Eval<double>(g, Assert.IsType<VectorDeltaAngleRad_Double2>(radians)), 6);
    }

    /// <summary>
    /// The matrix scales by 2, turns 90 degrees about y, then moves by (1,2,3). So (1,0,0) becomes
    /// (2,0,0), then (0,0,-2), then (1,2,1). The inverse maps (1,2,1) back and has scale 0.5.
    /// </summary>
    [Fact]
    public void MatrixComposedFromTrsDecomposesBackAndInverts()
    {
        var g = new Graph();
        var rotation = floatQ.AxisAngle(new float3(0, 1, 0), 90f);
        var trs = Make<ComposeTRS_Float4x4>(g, ("Position", g.Value(new float3(1, 2, 3))), ("Rotation", g.Value(rotation)), ("Scale", g.Value(new float3(2, 2, 2))));
        var position = Eval<float3>(g, Make<Decomposed_Position_Float4x4>(g, ("A", trs)));
        var scale = Eval<float3>(g, Make<Decomposed_Scale_Float4x4>(g, ("A", trs)));
        var q = Eval<floatQ>(g, Make<Decomposed_Rotation_Float4x4>(g, ("A", trs)));
        Assert.Equal(new float3(1, 2, 3), position);
        Assert.True(MathX.Approximately(scale, new float3(2, 2, 2), 1e-5f), scale.ToString());
        // q and -q are the same rotation, so the check uses the absolute dot product of the two
        // quaternions, which is 1 for either sign.
        Assert.Equal(1f, MathF.Abs(q.x * rotation.x + q.y * rotation.y + q.z * rotation.z + q.w * rotation.w), 5);

        var matrix = Eval<float4x4>(g, trs);
        Assert.True(MathX.Approximately(matrix * new float3(1, 0, 0), new float3(1, 2, 1), 1e-5f));
        var inverse = Make<Inverse_Float4x4>(g, ("A", trs));
        Assert.True(MathX.Approximately(Eval<float4x4>(g, inverse) * new float3(1, 2, 1), new float3(1, 0, 0), 1e-5f));
        Assert.True(MathX.Approximately(Eval<float3>(g, Make<Decomposed_Scale_Float4x4>(g, ("A", inverse))), new float3(0.5f, 0.5f, 0.5f), 1e-5f));
    }

    /// <summary>
    /// Starting from Empty, the first point gives a zero-size box at (1,2,3), and adding (-1,0,5)
    /// makes it (-1,0,3) to (1,2,5). The other box, center (0,4,4) with size 2, spans (-1,3,3) to
    /// (1,5,5). The merge is therefore (-1,0,3) to (1,5,5), size (2,5,2).
    /// </summary>
    [Fact]
    public void BoundingBoxEncapsulatesPointsAndBounds()
    {
        var g = new Graph();
        var first = Make<EncapsulatePoint>(g, ("Bounds", g.Add<Empty>()), ("Point", g.Value(new float3(1, 2, 3))));
        var second = Make<EncapsulatePoint>(g, ("Bounds", first), ("Point", g.Value(new float3(-1, 0, 5))));
        var other = Make<FromCenterSize>(g, ("Center", g.Value(new float3(0, 4, 4))), ("Size", g.Value(new float3(2, 2, 2))));
        var merged = Make<EncapsulateBounds>(g, ("Bounds", second), ("OtherBounds", other));
        var props = Make<BoundingBoxProperties>(g, ("Bounds", merged));

        var single = Eval<BoundingBox>(g, first);
        Assert.Equal(new float3(1, 2, 3), single.min);
        Assert.Equal(new float3(1, 2, 3), single.max);
        Assert.Equal(new float3(-1, 0, 3), Eval<float3>(g, props.Min));
        Assert.Equal(new float3(1, 5, 5), Eval<float3>(g, props.Max));
        Assert.Equal(new float3(2, 5, 2), Eval<float3>(g, props.Size));
        Assert.True(Eval<bool>(g, props.Valid));

        // Bounds from Empty report Empty as true and Valid as false.
        var empty = Make<BoundingBoxProperties>(g, ("Bounds", g.Add<Empty>()));
        Assert.True(Eval<bool>(g, empty.Empty));
        Assert.False(Eval<bool>(g, empty.Valid));
    }

    [Fact]
    public void ConstantNodesGiveTheirValues()
    {
        var g = new Graph();
        Assert.Equal(MathF.PI, Eval<float>(g, g.Add<Pi>()));
        // RadToDeg is 180/π rounded to float.
        Assert.Equal(57.29578f, Eval<float>(g, g.Add<RadToDeg>()));
        Assert.Equal(default(bool3), Eval<bool3>(g, g.Add<Bobool3ol>()));
    }

    /// <summary>
    /// A number that carries its own unit ignores DefaultUnit: 2.5 km is a base value of 2500 m,
    /// formatted in m as 2500m. A bare 40 takes DefaultUnit cm and becomes 0.4 m. Text that fails
    /// to parse reports IsParsed false and a base value of 0.
    /// </summary>
    [Fact]
    public void QuantityParsedFromTextWithItsUnitAndConverted()
    {
        var g = new Graph();
        var text = g.Add<ExternalObjectInput<TestContext, string>>();
        var unit = g.Add<ExternalObjectInput<TestContext, string>>();
        var parse = Make<ParseQuantity<Distance>>(g, ("Str", text), ("DefaultUnit", unit));
        var meters = Make<BaseValue<Distance>>(g, ("Value", parse.Value));
        var formatUnit = g.Add<ExternalObjectInput<TestContext, string>>();
        var format = Make<FormatQuantity<Distance>>(g, ("Value", parse.Value), ("FormatUnit", formatUnit));

        text.SetValue("2.5 km");
        formatUnit.SetValue("m");
        Assert.True(Eval<bool>(g, parse.IsParsed));
        Assert.Equal(2500.0, Eval<double>(g, meters), 9);
        Assert.Equal("2500m", g.Runtime.EvaluateObject<string>(format, new TestContext()));

        text.SetValue("40");
        unit.SetValue("cm");
        Assert.Equal(0.4, Eval<double>(g, meters), 9);

        text.SetValue("twelve parsecs");
        Assert.False(Eval<bool>(g, parse.IsParsed));
        Assert.Equal(0.0, Eval<double>(g, meters));
    }
}
