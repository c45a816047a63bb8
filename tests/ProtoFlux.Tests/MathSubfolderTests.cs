/*
 * Builds small graphs from the math subfolders, evaluates one output at a time with a fresh
 * TestContext, and compares the result with a worked value. Some expected values only hold because
 * certain inputs are left unconnected. Changing a host input with SetValue and evaluating again
 * reuses the same wiring, so one graph can cover both a hit and a miss.
 */
using Elements.Core;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;
using ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry3D;
using ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;
using ProtoFlux.Runtimes.Execution.Nodes.Math.Random;
using ProtoFlux.Runtimes.Execution.Nodes.Math.Random.Point;
using ProtoFlux.Runtimes.Execution.Nodes.Math.Rects;
using ProtoFlux.Runtimes.Execution.Nodes.Math.SphericalHarmonics;
using Xunit;

namespace ProtoFlux.Tests;

public class MathSubfolderTests
{
    /// <summary>
    /// Compares each component to four decimal places, which absorbs float rounding in values such
    /// as √0.5 ≈ 0.70711.
    /// </summary>
    static void AssertNear(float3 expected, float3 actual)
    {
        Assert.Equal(expected.x, actual.x, 4);
        Assert.Equal(expected.y, actual.y, 4);
        Assert.Equal(expected.z, actual.z, 4);
    }

    /// <summary>
    /// The three float curves share one float input, and the sine curve takes a separate double
    /// input; At sets both inputs together.
    /// </summary>
    [Fact]
    public void EasingCurvesRunFromZeroToOne()
    {
        var g = new Graph();
        var time = g.Value(0f);
        var timeD = g.Value(0.0);
        var easeIn = g.Add<EaseInCubicFloat>();
        var easeOut = g.Add<EaseOutQuadraticFloat>();
        var easeInOut = g.Add<EaseInOutSineDouble>();
        var rebound = g.Add<EaseInReboundFloat>();
        g.Connect(easeIn, "Time", time);
        g.Connect(easeOut, "Time", time);
        g.Connect(rebound, "Time", time);
        g.Connect(easeInOut, "Time", timeD);

        // Sets both inputs to t, then evaluates in this order: ease-in cubic, ease-out quadratic,
        // in-out sine, ease-in rebound. Each result is rounded to six places so the exact array
        // comparison is not upset by float noise.
        double[] At(float t)
        {
            time.SetValue(t);
            timeD.SetValue(t);
            return new double[] { g.Runtime.EvaluateValue<float>(easeIn, new TestContext()), g.Runtime.EvaluateValue<float>(easeOut, new TestContext()),
                g.Runtime.EvaluateValue<double>(easeInOut, new TestContext()), g.Runtime.EvaluateValue<float>(rebound, new TestContext()) }
                .Select(v => System.Math.Round(v, 6)).ToArray();
        }

        // Each curve gives 0 at t = 0 and 1 at t = 1. At t = 0.5 the expected values are 0.5³ =
        // 0.125 and 1 − (1 − 0.5)² = 0.75, and the symmetric sine curve gives 0.5.
        Assert.Equal(new[] { 0.0, 0.0, 0.0, 0.0 }, At(0f));
        // The unconnected ReboundAmplitude is 1, which makes the ease-in rebound curve 0 at one half.
        Assert.Equal(new[] { 0.125, 0.75, 0.5, 0.0 }, At(0.5f));
        Assert.Equal(new[] { 1.0, 1.0, 1.0, 1.0 }, At(1f));
    }

    /// <summary>
    /// The ray starts at (0, 5, −5) with direction (0, −1, 1). At t = 5 it reaches y = 0 at the
    /// world origin, which is the expected plane hit even though the direction is not unit length.
    /// The same line passes through the unit sphere's centre.
    /// </summary>
    [Fact]
    public void RaysHitAndMissPlanesAndSpheres()
    {
        var g = new Graph();
        var origin = new float3(0f, 5f, -5f);
        var planeDirection = g.Value(new float3(0f, -1f, 1f));
        var sphereDirection = g.Value(new float3(0f, -1f, 1f));
        var plane = g.Add<RayPlaneIntersection>();
        g.Connect(plane, "RayOrigin", g.Value(origin));
        g.Connect(plane, "RayDirection", planeDirection);
        g.Connect(plane, "PlaneNormal", g.Value(float3.Up));
        var sphere = g.Add<RaySphereIntersection>();
        g.Connect(sphere, "Center", g.Value(new float3(0f, 0f, 0f)));
        g.Connect(sphere, "Radius", g.Value(1f));
        g.Connect(sphere, "RayOrigin", g.Value(origin));
        g.Connect(sphere, "RayDirection", sphereDirection);

        AssertNear(new float3(0f, 0f, 0f), g.Runtime.EvaluateValue<float3>(plane, new TestContext()));
        // The sphere point is the entry point, one radius back from the centre along the ray: (0,
        // √0.5, −√0.5).
        AssertNear(new float3(0f, MathF.Sqrt(0.5f), -MathF.Sqrt(0.5f)), g.Runtime.EvaluateValue<float3>(sphere.Point, new TestContext()));
        Assert.True(g.Runtime.EvaluateValue<bool>(sphere.IsIntersecting, new TestContext()));

        // Along +z both rays stay at height 5. That keeps them parallel to the plane, so the plane
        // result is expected to be NaN. It also keeps them 5 units from the sphere centre, beyond
        // radius 1, so the sphere reports no hit and a zero point.
        planeDirection.SetValue(new float3(0f, 0f, 1f));
        sphereDirection.SetValue(new float3(0f, 0f, 1f));
        Assert.True(float.IsNaN(g.Runtime.EvaluateValue<float3>(plane, new TestContext()).x));
        Assert.False(g.Runtime.EvaluateValue<bool>(sphere.IsIntersecting, new TestContext()));
        Assert.Equal(float3.Zero, g.Runtime.EvaluateValue<float3>(sphere.Point, new TestContext()));
    }

    /// <summary>
    /// A 90° yaw turns forward (0, 0, 1) into (1, 0, 0), and slerping halfway from the identity
    /// gives 45°, which is (√0.5, 0, √0.5).
    /// </summary>
    [Fact]
    public void EulerRotationTurnsAVectorAndSlerpGoesHalfway()
    {
        var g = new Graph();
        var euler = g.Add<FromEuler_floatQ>();
        g.Connect(euler, "Angles", g.Value(new float3(0f, 90f, 0f)));
        var slerp = g.Add<Slerp_floatQ>();
        g.Connect(slerp, "To", euler);
        g.Connect(slerp, "Lerp", g.Value(0.5f));

        // From is unconnected and defaults to the identity rotation.
        var forward = new float3(0f, 0f, 1f);
        AssertNear(new float3(1f, 0f, 0f), g.Runtime.EvaluateValue<floatQ>(euler, new TestContext()) * forward);
        AssertNear(new float3(MathF.Sqrt(0.5f), 0f, MathF.Sqrt(0.5f)), g.Runtime.EvaluateValue<floatQ>(slerp, new TestContext()) * forward);
    }

    /// <summary>
    /// Only three ints are possible, so the chance that one never appears in 200 draws is about
    /// 3·(2/3)^200. That makes the exact-set check stable.
    /// </summary>
    [Fact]
    public void RandomNodesStayInTheirRange()
    {
        var g = new Graph();
        var randomInt = g.Add<RandomInt>();
        g.Connect(randomInt, "Min", g.Value(5));
        g.Connect(randomInt, "Max", g.Value(2));
        var randomFloat = g.Add<RandomFloat>();
        g.Connect(randomFloat, "Min", g.Value(-3f));
        var onSphere = g.Add<RandomPointOnSphere>();
        var inSphere = g.Add<RandomPointInSphere>();

        var ints = new HashSet<int>();
        for (int i = 0; i < 200; i++)
        {
            ints.Add(g.Runtime.EvaluateValue<int>(randomInt, new TestContext()));
            // Max is unconnected and defaults to 1.
            Assert.InRange(g.Runtime.EvaluateValue<float>(randomFloat, new TestContext()), -3f, 1f);
            // Points on the sphere must have length 1 to four places. Points inside may exceed 1
            // by at most 0.0001 of rounding.
            Assert.Equal(1f, g.Runtime.EvaluateValue<float3>(onSphere, new TestContext()).Magnitude, 4);
            Assert.InRange(g.Runtime.EvaluateValue<float3>(inSphere, new TestContext()).Magnitude, 0f, 1.0001f);
        }
        // Swapped bounds are reordered; the upper bound is exclusive.
        Assert.Equal(new[] { 2, 3, 4 }, ints.OrderBy(i => i));
    }

    /// <summary>
    /// Rect arguments read as x, y, width, height, so the square spans 0..4 and the other rect
    /// spans x 2..6, y 1..6. Clipping keeps the overlap, which is (2, 1, 2, 3). Encapsulating takes
    /// the combined bounds, which is (0, 0, 6, 6).
    /// </summary>
    [Fact]
    public void RectsAreClippedAndEncapsulated()
    {
        var g = new Graph();
        var rect = g.Add<RectFromXYWH>();
        g.Connect(rect, "X", g.Value(0f));
        g.Connect(rect, "Y", g.Value(0f));
        g.Connect(rect, "Width", g.Value(4f));
        g.Connect(rect, "Height", g.Value(4f));
        var other = g.Value(new Rect(2f, 1f, 4f, 5f));
        var clip = g.Add<ClipRect>();
        g.Connect(clip, "Rect", rect);
        g.Connect(clip, "Mask", other);
        var encapsulate = g.Add<EncapsulateRect>();
        g.Connect(encapsulate, "A", rect);
        g.Connect(encapsulate, "B", other);

        Assert.Equal(new Rect(2f, 1f, 2f, 3f), g.Runtime.EvaluateValue<Rect>(clip, new TestContext()));
        Assert.Equal(new Rect(0f, 0f, 6f, 6f), g.Runtime.EvaluateValue<Rect>(encapsulate, new TestContext()));
    }

    /// <summary>
    /// Packs the coefficients 1, 2, 3, 4. Scaling order 1 by 0.5 turns 2, 3, 4 into 1, 1.5, 2.
    /// </summary>
    [Fact]
    public void SphericalHarmonicsEvaluateAndScaleOrders()
    {
        var g = new Graph();
        var pack = g.Add<PackSH1<float>>();
        for (int i = 0; i < 4; i++)
            g.Connect(pack, "SH" + i, g.Value(i + 1f));
        var scale = g.Add<ScaleOrdersSH1<float>>();
        g.Connect(scale, "SH", pack);
        g.Connect(scale, "Order1", g.Value(0.5f));
        var direction = g.Value(new float3(0f, 0f, 5f));
        var evaluate = g.Add<EvaluateSH<SphericalHarmonicsL1<float>, float>>();
        g.Connect(evaluate, "SH", pack);
        g.Connect(evaluate, "Direction", direction);
        var evaluateScaled = g.Add<EvaluateSH<SphericalHarmonicsL1<float>, float>>();
        g.Connect(evaluateScaled, "SH", scale);
        g.Connect(evaluateScaled, "Direction", direction);

        // Order0 is unconnected and keeps its factor of 1.
        Assert.Equal(new SphericalHarmonicsL1<float>(1f, 1f, 1.5f, 2f), g.Runtime.EvaluateValue<SphericalHarmonicsL1<float>>(scale, new TestContext()));
        // Along +z only Y00 = 1 / (2 sqrt(pi)) and Y10 = sqrt(3 / (4 pi)) are non-zero.
        float y00 = 0.5f / MathF.Sqrt(MathF.PI), y10 = MathF.Sqrt(3f / (4f * MathF.PI));
        // Along +z the third coefficient pairs with Y10, giving 1·Y00 + 3·Y10, or 1.5·Y10 after
        // scaling. The direction's length of 5 does not scale the expected result.
        Assert.Equal(y00 + 3f * y10, g.Runtime.EvaluateValue<float>(evaluate, new TestContext()), 4);
        Assert.Equal(y00 + 1.5f * y10, g.Runtime.EvaluateValue<float>(evaluateScaled, new TestContext()), 4);
    }
}
