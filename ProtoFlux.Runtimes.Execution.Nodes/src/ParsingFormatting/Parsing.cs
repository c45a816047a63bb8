/*
 * Defines graph nodes that turn values of the types bool2, byte2, ushort2, uint2, ulong2, float,
 * double, decimal and char into text, and that parse text into bool2, byte2, ushort2, uint2, long,
 * float, double, decimal and char. Each ToString node evaluates V and an optional format provider,
 * using the invariant culture as the fallback, and returns a string. Most of them also pass a
 * Format string, and if that call throws FormatException they format again without it. Each Parse
 * node evaluates Str while computing outputs and writes IsParsed before Value. It turns any
 * exception into false plus the type's default value. The uint2, long, float and double parsers
 * switch to the type's own TryParse with NumberStyles when a NumberStyle input is connected, and
 * otherwise use RobustParser.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;
using System;
using System.Globalization;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Bool2 : ObjectFunctionNode<ExecutionContext, string>
{
    /// <summary>
    /// This is a property that returns the invariant culture on every read. Without a provider,
    /// output therefore does not depend on the machine's culture; for example, 1.5 renders as "1.5"
    /// even where the local culture uses a comma decimal separator.
    /// </summary>
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public ValueArgument<bool2> V;

    public ObjectArgument<string> Format;

    /// <summary>
    /// Evaluate is called with FormatProviderDefault as its fallback argument, so leaving this
    /// input unconnected gives invariant-culture formatting.
    /// </summary>
    public ObjectArgument<IFormatProvider> FormatProvider;

    protected override string Compute(ExecutionContext context)
    {
        return V.Evaluate(context).ToString(FormatProvider.Evaluate(context, FormatProviderDefault));
    }
}

[NodeCategory("Strings/Parsing"), NodeName("Parse Bool2", false), NodeOverload("Core.Operators.Parse")]
public class Parse_Bool2 : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<bool2> Value;

    /// <summary>
    /// False both when the parser rejects the text and when evaluating Str or parsing throws.
    /// </summary>
    public readonly ValueOutput<bool> IsParsed;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        bool2 value;
        try
        {
            // The parser's success flag goes straight to IsParsed, and the parsed result comes
            // back through the out variable, which is written to Value afterwards.
            IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out value), context);
        }
        catch
        {
            // Any exception lands here, including one thrown while evaluating Str. IsParsed is
            // still written, so downstream nodes never see a stale success flag from an earlier
            // evaluation.
            IsParsed.Write(value: false, context);
            // Assigning here is required by definite assignment, because the throw may happen
            // before the out parameter is set and Value.Write below reads value on both paths.
            value = default(bool2);
        }
        Value.Write(value, context);
    }

    public Parse_Bool2()
    {
        // Outputs are readonly and bound to this node at construction, so they exist before any
        // ComputeOutputs call.
        Value = new ValueOutput<bool2>(this);
        IsParsed = new ValueOutput<bool>(this);
    }
}

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Byte2 : ObjectFunctionNode<ExecutionContext, string>
{
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public ValueArgument<byte2> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    protected override string Compute(ExecutionContext context)
    {
        // V and the provider are evaluated once, outside the try, so the fallback call reuses them
        // rather than evaluating the inputs a second time.
        byte2 v = V.Evaluate(context);
        IFormatProvider formatProvider = FormatProvider.Evaluate(context, FormatProviderDefault);
        try
        {
            // If the Format string is rejected with a FormatException, control moves to the catch.
            // Any other exception type still propagates out of Compute.
            return v.ToString(Format.Evaluate(context), formatProvider);
        }
        catch (FormatException)
        {
            // The fallback uses the provider alone, so a bad format degrades to default formatting
            // instead of failing the node.
            return v.ToString(formatProvider);
        }
    }
}

[NodeCategory("Strings/Parsing"), NodeName("Parse Byte2", false), NodeOverload("Core.Operators.Parse")]
public class Parse_Byte2 : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<byte2> Value;

    public readonly ValueOutput<bool> IsParsed;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        byte2 value;
        try
        {
            IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out value), context);
        }
        catch
        {
            IsParsed.Write(value: false, context);
            value = default(byte2);
        }
        Value.Write(value, context);
    }

    public Parse_Byte2()
    {
        Value = new ValueOutput<byte2>(this);
        IsParsed = new ValueOutput<bool>(this);
    }
}

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Ushort2 : ObjectFunctionNode<ExecutionContext, string>
{
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public ValueArgument<ushort2> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    protected override string Compute(ExecutionContext context)
    {
        ushort2 v = V.Evaluate(context);
        IFormatProvider formatProvider = FormatProvider.Evaluate(context, FormatProviderDefault);
        try
        {
            // Same two-step scheme as byte2: the Format string is tried first, and the
            // provider-only form is used when it throws FormatException.
            return v.ToString(Format.Evaluate(context), formatProvider);
        }
        catch (FormatException)
        {
            return v.ToString(formatProvider);
        }
    }
}

[NodeCategory("Strings/Parsing"), NodeName("Parse Ushort2", false), NodeOverload("Core.Operators.Parse")]
public class Parse_Ushort2 : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<ushort2> Value;

    public readonly ValueOutput<bool> IsParsed;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        ushort2 value;
        try
        {
            IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out value), context);
        }
        catch
        {
            IsParsed.Write(value: false, context);
            value = default(ushort2);
        }
        Value.Write(value, context);
    }

    public Parse_Ushort2()
    {
        Value = new ValueOutput<ushort2>(this);
        IsParsed = new ValueOutput<bool>(this);
    }
}

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Uint2 : ObjectFunctionNode<ExecutionContext, string>
{
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public ValueArgument<uint2> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    protected override string Compute(ExecutionContext context)
    {
        uint2 v = V.Evaluate(context);
        IFormatProvider formatProvider = FormatProvider.Evaluate(context, FormatProviderDefault);
        try
        {
            // Format may be null when unconnected; what uint2 does with a null format is decided
            // by its own ToString, not here.
            return v.ToString(Format.Evaluate(context), formatProvider);
        }
        catch (FormatException)
        {
            return v.ToString(formatProvider);
        }
    }
}

[NodeCategory("Strings/Parsing"), NodeName("Parse Uint2", false), NodeOverload("Core.Operators.Parse")]
public class Parse_Uint2 : VoidNode<ExecutionContext>
{
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public ObjectArgument<string> Str;

    /// <summary>
    /// Consulted only when something is wired to it. Whether Source is non-null, not the style's
    /// value, selects the styled parse path below.
    /// </summary>
    public ValueArgument<NumberStyles> NumberStyle;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public readonly ValueOutput<uint2> Value;

    public readonly ValueOutput<bool> IsParsed;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        uint2 value;
        try
        {
            // The branch tests connection, not value, so an unconnected NumberStyle takes the
            // RobustParser path, which gets no provider at all.
            if (NumberStyle.Source != null)
            {
                // Str, the style and the provider are passed in that order to uint2.TryParse. Its
                // false result and any out value both flow through unchanged to IsParsed and
                // Value.
                IsParsed.Write(uint2.TryParse(Str.Evaluate(context), NumberStyle.Evaluate(context), FormatProvider.Evaluate(context, FormatProviderDefault), out value), context);
            }
            else
            {
                IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out value), context);
            }
        }
        catch
        {
            IsParsed.Write(value: false, context);
            // default(uint2) is the value written when parsing throws; on the non-throwing path,
            // Value holds whatever the chosen TryParse left in value.
            value = default(uint2);
        }
        Value.Write(value, context);
    }

    public Parse_Uint2()
    {
        Value = new ValueOutput<uint2>(this);
        IsParsed = new ValueOutput<bool>(this);
    }
}

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Ulong2 : ObjectFunctionNode<ExecutionContext, string>
{
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public ValueArgument<ulong2> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    protected override string Compute(ExecutionContext context)
    {
        ulong2 v = V.Evaluate(context);
        IFormatProvider formatProvider = FormatProvider.Evaluate(context, FormatProviderDefault);
        try
        {
            // The ulong2 components are formatted with the caller's Format first, and the
            // provider-only form is the fallback after a FormatException.
            return v.ToString(Format.Evaluate(context), formatProvider);
        }
        catch (FormatException)
        {
            return v.ToString(formatProvider);
        }
    }
}

[NodeCategory("Strings/Parsing"), NodeName("Parse Long", false), NodeOverload("Core.Operators.Parse")]
public class Parse_Long : VoidNode<ExecutionContext>
{
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public ObjectArgument<string> Str;

    /// <summary>
    /// Example: with this set to HexNumber, "FF" yields 255 with IsParsed true, while "0xFF" fails
    /// because HexNumber does not accept the prefix.
    /// </summary>
    public ValueArgument<NumberStyles> NumberStyle;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public readonly ValueOutput<long> Value;

    public readonly ValueOutput<bool> IsParsed;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        long result;
        try
        {
            if (NumberStyle.Source != null)
            {
                // long.TryParse sets result to 0 when it returns false, so on this path Value
                // reads 0 whenever IsParsed is false.
                IsParsed.Write(long.TryParse(Str.Evaluate(context), NumberStyle.Evaluate(context), FormatProvider.Evaluate(context, FormatProviderDefault), out result), context);
            }
            else
            {
                IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out result), context);
            }
        }
        catch
        {
            IsParsed.Write(value: false, context);
            // Matches what long.TryParse leaves on failure, so a throwing evaluation and a
            // rejected string produce the same Value.
            result = 0L;
        }
        Value.Write(result, context);
    }

    public Parse_Long()
    {
        Value = new ValueOutput<long>(this);
        IsParsed = new ValueOutput<bool>(this);
    }
}

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Float : ObjectFunctionNode<ExecutionContext, string>
{
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public ValueArgument<float> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    protected override string Compute(ExecutionContext context)
    {
        float val = V.Evaluate(context);
        IFormatProvider formatProvider = FormatProvider.Evaluate(context, FormatProviderDefault);
        try
        {
            // Example: 1.5f with Format "F2" gives "1.50", while a format such as "Q" throws
            // FormatException and falls through to "1.5" under the invariant culture.
            return val.ToString(Format.Evaluate(context), formatProvider);
        }
        catch (FormatException)
        {
            return val.ToString(formatProvider);
        }
    }
}

[NodeCategory("Strings/Parsing"), NodeName("Parse Float", false), NodeOverload("Core.Operators.Parse")]
public class Parse_Float : VoidNode<ExecutionContext>
{
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public ObjectArgument<string> Str;

    public ValueArgument<NumberStyles> NumberStyle;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public readonly ValueOutput<float> Value;

    public readonly ValueOutput<bool> IsParsed;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        float result;
        try
        {
            if (NumberStyle.Source != null)
            {
                // Example: "1,234.5" with NumberStyles.Float fails because thousands separators
                // are not allowed, while NumberStyles.Number with the invariant provider gives
                // 1234.5.
                IsParsed.Write(float.TryParse(Str.Evaluate(context), NumberStyle.Evaluate(context), FormatProvider.Evaluate(context, FormatProviderDefault), out result), context);
            }
            else
            {
                IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out result), context);
            }
        }
        catch
        {
            IsParsed.Write(value: false, context);
            // Zero is written on exception so that Value never carries a result from a
            // half-finished parse.
            result = 0f;
        }
        Value.Write(result, context);
    }

    public Parse_Float()
    {
        Value = new ValueOutput<float>(this);
        IsParsed = new ValueOutput<bool>(this);
    }
}

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Double : ObjectFunctionNode<ExecutionContext, string>
{
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public ValueArgument<double> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    protected override string Compute(ExecutionContext context)
    {
        double val = V.Evaluate(context);
        IFormatProvider formatProvider = FormatProvider.Evaluate(context, FormatProviderDefault);
        try
        {
            return val.ToString(Format.Evaluate(context), formatProvider);
        }
        catch (FormatException)
        {
            return val.ToString(formatProvider);
        }
    }
}

[NodeCategory("Strings/Parsing"), NodeName("Parse Double", false), NodeOverload("Core.Operators.Parse")]
public class Parse_Double : VoidNode<ExecutionContext>
{
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public ObjectArgument<string> Str;

    public ValueArgument<NumberStyles> NumberStyle;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public readonly ValueOutput<double> Value;

    public readonly ValueOutput<bool> IsParsed;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        double result;
        try
        {
            if (NumberStyle.Source != null)
            {
                // With NumberStyles.Float and a provider whose decimal separator is a comma, "1,5"
                // parses as 1.5, whereas the invariant default would reject it.
                IsParsed.Write(double.TryParse(Str.Evaluate(context), NumberStyle.Evaluate(context), FormatProvider.Evaluate(context, FormatProviderDefault), out result), context);
            }
            else
            {
                IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out result), context);
            }
        }
        catch
        {
            IsParsed.Write(value: false, context);
            // 0.0 equals default(double), matching the value double.TryParse leaves when it
            // returns false.
            result = 0.0;
        }
        Value.Write(result, context);
    }

    public Parse_Double()
    {
        Value = new ValueOutput<double>(this);
        IsParsed = new ValueOutput<bool>(this);
    }
}

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Decimal : ObjectFunctionNode<ExecutionContext, string>
{
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public ValueArgument<decimal> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    protected override string Compute(ExecutionContext context)
    {
        decimal val = V.Evaluate(context);
        IFormatProvider formatProvider = FormatProvider.Evaluate(context, FormatProviderDefault);
        try
        {
            // Decimal formatting keeps trailing zeros from the stored scale. For example, 1.50m
            // with Format "G" gives "1.50", and "F1" gives "1.5".
            return val.ToString(Format.Evaluate(context), formatProvider);
        }
        catch (FormatException)
        {
            return val.ToString(formatProvider);
        }
    }
}

[NodeCategory("Strings/Parsing"), NodeName("Parse Decimal", false), NodeOverload("Core.Operators.Parse")]
public class Parse_Decimal : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<decimal> Value;

    public readonly ValueOutput<bool> IsParsed;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        // This node has no NumberStyle or provider inputs, so the decimal parser always goes
        // through RobustParser.
        decimal result;
        try
        {
            IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out result), context);
        }
        catch
        {
            IsParsed.Write(value: false, context);
            // default(decimal) is zero, so a throwing parse reports IsParsed false with Value 0.
            result = default(decimal);
        }
        Value.Write(result, context);
    }

    public Parse_Decimal()
    {
        Value = new ValueOutput<decimal>(this);
        IsParsed = new ValueOutput<bool>(this);
    }
}

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Char : ObjectFunctionNode<ExecutionContext, string>
{
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public ValueArgument<char> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    protected override string Compute(ExecutionContext context)
    {
        // The value is rendered with only the provider, so a char becomes a one-character string.
        return V.Evaluate(context).ToString(FormatProvider.Evaluate(context, FormatProviderDefault));
    }
}

[NodeCategory("Strings/Parsing"), NodeName("Parse Char", false), NodeOverload("Core.Operators.Parse")]
public class Parse_Char : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<char> Value;

    public readonly ValueOutput<bool> IsParsed;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        char value;
        try
        {
            // The parser decides how Str maps to a single char; its success flag and result are
            // passed through unchanged.
            IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out value), context);
        }
        catch
        {
            IsParsed.Write(value: false, context);
            // '\0' is char's default, so a throwing parse reports IsParsed false with a NUL
            // character in Value.
            value = '\0';
        }
        Value.Write(value, context);
    }

    public Parse_Char()
    {
        Value = new ValueOutput<char>(this);
        IsParsed = new ValueOutput<bool>(this);
    }
}
