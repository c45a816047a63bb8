/*
 * Builds small ProtoFlux graphs around cast, enum, parsing, formatting and color nodes. It checks
 * the values these nodes compute and how the runtime inserts conversions between mismatched types.
 * Each test creates a fresh Graph and TestContext, connects constant input nodes to the node under
 * test, and evaluates outputs through g.Runtime. Several tests then change an input with SetValue
 * and evaluate again, which shows that the nodes recompute from their sources. FloatComparer
 * supplies a tolerance for channels that go through a round trip.
 */
using Elements.Core;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution.Nodes.Casts;
using ProtoFlux.Runtimes.Execution.Nodes.Color;
using ProtoFlux.Runtimes.Execution.Nodes.Enums;
using ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;
using Xunit;

namespace ProtoFlux.Tests;

public class CastParsingColorTests
{
    [Fact]
    public void ConnectingAnotherVectorTypeInsertsTheCastNode()
    {
        var g = new Graph();
        var ctx = new TestContext();
        var source = g.Value(new double3(1.9, -2.7, 3.2));
        var text = g.Add<ToString_Int3>();

        // Without explicitCast, a double3 source cannot feed the int3 input of ToString_Int3, so
        // the connection is refused.
        Assert.False(g.Runtime.ConnectInput(text, "V", source, overload: false).connected);
        // With explicitCast, the runtime inserts exactly one conversion node between the source
        // and the input.
        var result = g.Runtime.ConnectInput(text, "V", source, overload: false, explicitCast: true);
        Assert.True(result.connected, result.failReason);
        var cast = Assert.IsType<Cast_double3_To_int3>(Assert.Single(result.conversions!).conversionNode);
        Assert.False(cast.IsImplicit);
        // Input 0 of the text node now reads from the cast node, not from the double3 source
        // directly.
        Assert.Same(cast, text.GetInputSource(0));
        // The cast drops fractions toward zero: 1.9 gives 1, -2.7 gives -2 and 3.2 gives 3.
        Assert.Equal(new int3(1, -2, 3), g.Runtime.EvaluateValue<int3>(cast, ctx));
        // int3 text uses square brackets with semicolons between the components.
        Assert.Equal("[1; -2; 3]", g.Runtime.EvaluateObject<string>(text, ctx));

        var number = g.Value(int.MaxValue);
        var longText = g.Add<ToString_Long>();
        // int to long is a widening conversion, so this connects without explicitCast and the
        // inserted node reports IsImplicit.
        var widening = g.Runtime.ConnectInput(longText, "V", number, overload: false);
        Assert.True(widening.connected, widening.failReason);
        var implicitCast = Assert.IsType<Cast_int_To_long>(Assert.Single(widening.conversions!).conversionNode);
        Assert.True(implicitCast.IsImplicit);
        // int.MaxValue passes through unchanged, so the widening loses nothing at the top of the
        // int range.
        Assert.Equal(2147483647L, g.Runtime.EvaluateValue<long>(implicitCast, ctx));
        Assert.Equal("2147483647", g.Runtime.EvaluateObject<string>(longText, ctx));
    }

    [Fact]
    public void EnumsConvertToTheirNumberAndStepThroughTheirValues()
    {
        var g = new Graph();
        var ctx = new TestContext();
        var day = g.Value(DayOfWeek.Tuesday);
        var number = g.Add<EnumToInt<DayOfWeek>>();
        var next = g.Add<NextValue<DayOfWeek>>();
        var shift = g.Add<ShiftEnum<DayOfWeek>>();
        g.Connect(number, "Value", day);
        g.Connect(next, "Value", day);
        g.Connect(shift, "Value", day);
        g.Connect(shift, "Delta", g.Value(-3));

        // DayOfWeek counts from Sunday as 0, so Tuesday gives 2.
        Assert.Equal(2, g.Runtime.EvaluateValue<int>(number, ctx));
        Assert.Equal(DayOfWeek.Wednesday, g.Runtime.EvaluateValue<DayOfWeek>(next, ctx));
        // Shifting Tuesday (2) by -3 reaches -1, which wraps around to the last value, Saturday
        // (6).
        Assert.Equal(DayOfWeek.Saturday, g.Runtime.EvaluateValue<DayOfWeek>(shift, ctx));

        day.SetValue(DayOfWeek.Saturday);
        Assert.Equal(6, g.Runtime.EvaluateValue<int>(number, ctx));
        // NextValue after the last value, Saturday, wraps back to the first, Sunday.
        Assert.Equal(DayOfWeek.Sunday, g.Runtime.EvaluateValue<DayOfWeek>(next, ctx));
    }

    [Fact]
    public void ValuesParseFromTextAndFormatBack()
    {
        var g = new Graph();
        var ctx = new TestContext();
        // Surrounding spaces and a comma as decimal separator are both accepted by Parse_Float, as
        // the asserts below show.
        var floatText = g.Object(" 2,5 ");
        var parseFloat = g.Add<Parse_Float>();
        var formatFloat = g.Add<ToString_Float>();
        g.Connect(parseFloat, "Str", floatText);
        g.Connect(formatFloat, "V", parseFloat.Value);

        Assert.True(g.Runtime.EvaluateValue<bool>(parseFloat.IsParsed, ctx));
        Assert.Equal(2.5f, g.Runtime.EvaluateValue<float>(parseFloat.Value, ctx));
        // Formatting writes a dot as the separator, so the text does not round-trip character for
        // character.
        Assert.Equal("2.5", g.Runtime.EvaluateObject<string>(formatFloat, ctx));

        floatText.SetValue("two");
        Assert.False(g.Runtime.EvaluateValue<bool>(parseFloat.IsParsed, ctx));
        // A failed parse reports IsParsed false and leaves Value at the type's default, 0.
        Assert.Equal(0f, g.Runtime.EvaluateValue<float>(parseFloat.Value, ctx));

        // The parser accepts parentheses and commas, while the formatter writes brackets and
        // semicolons.
        var vectorText = g.Object("(1, -2.5, 3)");
        var parseVector = g.Add<Parse_Float3>();
        var formatVector = g.Add<ToString_Float3>();
        g.Connect(parseVector, "Str", vectorText);
        g.Connect(formatVector, "V", parseVector.Value);
        Assert.True(g.Runtime.EvaluateValue<bool>(parseVector.IsParsed, ctx));
        Assert.Equal(new float3(1f, -2.5f, 3f), g.Runtime.EvaluateValue<float3>(parseVector.Value, ctx));
        Assert.Equal("[1; -2.5; 3]", g.Runtime.EvaluateObject<string>(formatVector, ctx));

        vectorText.SetValue("[1; 2]");
        // Two components are too few for a float3, so parsing fails and Value falls back to
        // float3.Zero.
        Assert.False(g.Runtime.EvaluateValue<bool>(parseVector.IsParsed, ctx));
        Assert.Equal(float3.Zero, g.Runtime.EvaluateValue<float3>(parseVector.Value, ctx));

        // Color text carries four channels and a profile name, and this form round-trips exactly.
        var colorText = g.Object("[1; 0.5; 0; 1; sRGB]");
        var parseColor = g.Add<Parse_ColorX>();
        var formatColor = g.Add<ToString_ColorX>();
        g.Connect(parseColor, "Str", colorText);
        g.Connect(formatColor, "V", parseColor.Value);
        Assert.True(g.Runtime.EvaluateValue<bool>(parseColor.IsParsed, ctx));
        Assert.Equal(new colorX(1f, 0.5f, 0f, 1f, ColorProfile.sRGB), g.Runtime.EvaluateValue<colorX>(parseColor.Value, ctx));
        Assert.Equal("[1; 0.5; 0; 1; sRGB]", g.Runtime.EvaluateObject<string>(formatColor, ctx));

        // A color name is not accepted by this parser.
        colorText.SetValue("orange");
        Assert.False(g.Runtime.EvaluateValue<bool>(parseColor.IsParsed, ctx));
    }

    [Fact]
    public void ColorsConvertToHsvAndBackParseHexCodesAndBlend()
    {
        var g = new Graph();
        var ctx = new TestContext();
        var orange = g.Value(new colorX(1f, 0.5f, 0f, 1f, ColorProfile.sRGB));
        var toHsv = g.Add<ColorXToHSV>();
        var fromHsv = g.Add<HSV_ToColorX>();
        g.Connect(toHsv, "C", orange);
        g.Connect(fromHsv, "H", toHsv.H);
        g.Connect(fromHsv, "S", toHsv.S);
        g.Connect(fromHsv, "V", toHsv.V);
        g.Connect(fromHsv, "TargetProfile", g.Value(ColorProfile.sRGB));

        // Orange (1, 0.5, 0) has max 1 and min 0, so hue is 60° × 0.5 = 30°, which is 1/12 of a
        // turn. S is (1 − 0) / 1 = 1 and V is the max, 1. Hue is compared to five decimal places.
        Assert.Equal(1f / 12f, g.Runtime.EvaluateValue<float>(toHsv.H, ctx), 5);
        Assert.Equal(1f, g.Runtime.EvaluateValue<float>(toHsv.S, ctx));
        Assert.Equal(1f, g.Runtime.EvaluateValue<float>(toHsv.V, ctx));
        var back = g.Runtime.EvaluateValue<colorX>(fromHsv, ctx);
        Assert.Equal(ColorProfile.sRGB, back.profile);
        // Channels are compared with a 1e-5 tolerance, because the trip through HSV can shift them
        // by rounding.
        Assert.Equal(new[] { 1f, 0.5f, 0f, 1f }, new[] { back.r, back.g, back.b, back.a }, new FloatComparer(1e-5f));

        var hexText = g.Object("#3366CC80");
        var hex = g.Add<ColorXFromHexCode>();
        g.Connect(hex, "HexCode", hexText);
        Assert.True(g.Runtime.EvaluateValue<bool>(hex.Parsed, ctx));
        // Each hex pair is a byte divided by 255: 0x33 = 51 gives 0.2, 0x66 = 102 gives 0.4, 0xCC
        // = 204 gives 0.8, and the alpha pair 0x80 gives 128/255. The result is tagged sRGB.
        Assert.Equal(new colorX(0.2f, 0.4f, 0.8f, 128f / 255f, ColorProfile.sRGB), g.Runtime.EvaluateValue<colorX>(hex.Color, ctx));
        // Five hex digits do not form whole channel pairs, and the parse fails.
        hexText.SetValue("#12345");
        Assert.False(g.Runtime.EvaluateValue<bool>(hex.Parsed, ctx));

        var blend = g.Add<ColorAlphaBlend>();
        g.Connect(blend, "Source", g.Value(new color(1f, 0f, 0f, 0.25f)));
        g.Connect(blend, "Destination", g.Value(new color(0f, 0f, 1f, 1f)));
        // With source alpha 0.25, each channel is source × 0.25 + destination × 0.75, giving red
        // 0.25 and blue 0.75. Alpha is 0.25 + 1 × 0.75 = 1.
        Assert.Equal(new color(0.25f, 0f, 0.75f, 1f), g.Runtime.EvaluateValue<color>(blend, ctx));
    }

    /// <summary>
    /// Equality within an absolute tolerance, used by Assert.Equal to compare the sequences element
    /// by element.
    /// </summary>
    class FloatComparer(float tolerance) : IEqualityComparer<float>
    {
        public bool Equals(float x, float y) => MathF.Abs(x - y) <= tolerance;
        /// <summary>
        /// A constant hash puts every value in one bucket, so comparisons fall through to Equals.
        /// Tolerant equality gives no way to hash nearly equal numbers alike.
        /// </summary>
        public int GetHashCode(float value) => 0;
    }
}
