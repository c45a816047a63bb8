/*
 * Graph nodes that turn values into text and text back into values. Each To String node evaluates
 * its inputs when Compute runs and returns the string. The object overload first passes its value
 * through Configuration.WrapToString, so a wrapper configured there decides what actually gets
 * formatted. Each Parse node evaluates Str inside ComputeOutputs and writes IsParsed and then
 * Value; any exception thrown along the way becomes a false IsParsed and a zero or false Value.
 * The Uint, Ulong and Int parsers use the framework's style-aware TryParse only when their
 * NumberStyle input has a source.
 */
using System;
using System.Globalization;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

/// <summary>
/// Formats a value of any type. It declares no FormatProviderDefault member, so a null provider
/// reaches ToString unchanged, and for framework numeric types that means the current culture is
/// used.
/// </summary>
[NodeCategory("Strings")]
[NodeName("To String", false)]
[NodeOverload("Core.Operators.ToString")]
public class ToString_object : ObjectFunctionNode<ExecutionContext, string>
{
    public ObjectArgument<object> Object;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    protected override string Compute(ExecutionContext context)
    {
        try
        {
            // The wrapper's result replaces the input, so the IFormattable test below sees the
            // wrapped object rather than the original. With no wrapper configured, the original
            // value comes back boxed.
            object obj = ProtoFlux.Nodes.Core.Configuration.WrapToString(this.Object.Evaluate(context));
            if (obj is IFormattable formattable)
            {
                // Example: a double 3.14159 with Format "F2" and the invariant culture gives
                // "3.14". A null Format gives the type's general format.
                return formattable.ToString(this.Format.Evaluate(context), this.FormatProvider.Evaluate(context));
            }
            // A null object yields a null string, not an empty one.
            return obj?.ToString();
        }
        catch (FormatException ex)
        {
            // An invalid format string is reported in the returned text instead of being thrown,
            // so the node still produces a result; the text is the prefix followed by the
            // exception message.
            return "FORMAT ERROR: " + ex.Message;
        }
    }
}
/// <summary>
/// Turns a bool into text through bool.ToString with the evaluated provider, so the result is
/// "True" or "False".
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Bool : ObjectFunctionNode<ExecutionContext, string>
{
    public ValueArgument<bool> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    /// <summary>
    /// Exposes the invariant culture as a static value. Compute itself passes whatever
    /// FormatProvider evaluates to.
    /// </summary>
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    protected override string Compute(ExecutionContext context)
    {
        bool arg = V.Evaluate(context);
        return arg.ToString(FormatProvider.Evaluate(context));
    }
}
/// <summary>
/// Parses text into a bool through RobustParser. Success is reported separately from the value, so
/// a failed parse can be told apart from a parsed false.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Bool", false)]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Bool : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<bool> Value;

    public readonly ValueOutput<bool> IsParsed;

    public Parse_Bool()
    {
        Value = new ValueOutput<bool>(this);
        IsParsed = new ValueOutput<bool>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        bool value;
        // Any exception from evaluating Str or from the parser ends as a failed parse instead of
        // propagating out of the node.
        try
        {
            IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out value), context);
        }
        catch
        {
            IsParsed.Write(value: false, context);
            // The out value is unassigned when TryParse throws, and the compiler requires it
            // before the Value write below; false matches the failed-parse result.
            value = false;
        }
        // Value is written on every path, including failure, so both outputs are always set
        // together.
        Value.Write(value, context);
    }
}
/// <summary>
/// Formats a byte with an optional format string and provider, and falls back to the general format
/// when the format string is rejected.
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Byte : ObjectFunctionNode<ExecutionContext, string>
{
    public ValueArgument<byte> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    protected override string Compute(ExecutionContext context)
    {
        byte num = V.Evaluate(context);
        // Format and FormatProvider are evaluated inside the try, so only the format call itself
        // can trigger the fallback below.
        try
        {
            // A null Format means the general format, so 200 gives "200", while 200 with "X2"
            // gives "C8".
            return num.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
        }
        catch (FormatException)
        {
            // An unusable format string throws FormatException; the retry drops Format, keeps the
            // provider and evaluates it a second time. For example, 200 with "Q" returns "200".
            return num.ToString(FormatProvider.Evaluate(context));
        }
    }
}
/// <summary>
/// Byte counterpart of Parse_Bool; on failure Value is 0 and IsParsed is false.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Byte", false)]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Byte : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<byte> Value;

    public readonly ValueOutput<bool> IsParsed;

    public Parse_Byte()
    {
        Value = new ValueOutput<byte>(this);
        IsParsed = new ValueOutput<bool>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        byte value;
        try
        {
            IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out value), context);
        }
        catch
        {
            IsParsed.Write(value: false, context);
            value = 0;
        }
        Value.Write(value, context);
    }
}
/// <summary>
/// Same format-then-fallback scheme as ToString_Byte, for ushort. For example, 65535 with "N0" and
/// the invariant culture gives "65,535".
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Ushort : ObjectFunctionNode<ExecutionContext, string>
{
    public ValueArgument<ushort> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    protected override string Compute(ExecutionContext context)
    {
        ushort num = V.Evaluate(context);
        try
        {
            return num.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
        }
        catch (FormatException)
        {
            return num.ToString(FormatProvider.Evaluate(context));
        }
    }
}
/// <summary>
/// Ushort parser through RobustParser; a thrown exception leaves Value at 0.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Ushort", false)]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Ushort : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<ushort> Value;

    public readonly ValueOutput<bool> IsParsed;

    public Parse_Ushort()
    {
        Value = new ValueOutput<ushort>(this);
        IsParsed = new ValueOutput<bool>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        ushort value;
        try
        {
            IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out value), context);
        }
        catch
        {
            IsParsed.Write(value: false, context);
            value = 0;
        }
        Value.Write(value, context);
    }
}
/// <summary>
/// Uint formatter with the same fallback. For example, 4000000000 with "X" gives "EE6B2800".
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Uint : ObjectFunctionNode<ExecutionContext, string>
{
    public ValueArgument<uint> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    protected override string Compute(ExecutionContext context)
    {
        uint num = V.Evaluate(context);
        try
        {
            return num.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
        }
        catch (FormatException)
        {
            return num.ToString(FormatProvider.Evaluate(context));
        }
    }
}
/// <summary>
/// Adds NumberStyle and FormatProvider inputs, which are read only when NumberStyle has a source.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Uint", false)]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Uint : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public ValueArgument<NumberStyles> NumberStyle;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public readonly ValueOutput<uint> Value;

    public readonly ValueOutput<bool> IsParsed;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public Parse_Uint()
    {
        Value = new ValueOutput<uint>(this);
        IsParsed = new ValueOutput<bool>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        uint value;
        try
        {
            // With a NumberStyle source, parsing goes to uint.TryParse with that style and
            // provider. Otherwise RobustParser handles Str and FormatProvider is never evaluated.
            if (NumberStyle.Source != null)
            {
                // Example: "FF" with NumberStyles.HexNumber gives 255 and true. "-1" gives false
                // and 0, because uint cannot hold it. A style such as HexNumber combined with
                // AllowCurrencySymbol makes TryParse throw ArgumentException, which the catch
                // turns into a failed parse.
                IsParsed.Write(uint.TryParse(Str.Evaluate(context), NumberStyle.Evaluate(context), FormatProvider.Evaluate(context), out value), context);
            }
            else
            {
                IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out value), context);
            }
        }
        catch
        {
            IsParsed.Write(value: false, context);
            // Keeps Value defined when the parser or an input evaluation throws.
            value = 0u;
        }
        Value.Write(value, context);
    }
}
/// <summary>
/// Ulong formatter. For example, ulong.MaxValue with "N0" and the invariant culture gives
/// "18,446,744,073,709,551,615".
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Ulong : ObjectFunctionNode<ExecutionContext, string>
{
    public ValueArgument<ulong> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    protected override string Compute(ExecutionContext context)
    {
        ulong num = V.Evaluate(context);
        try
        {
            return num.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
        }
        catch (FormatException)
        {
            return num.ToString(FormatProvider.Evaluate(context));
        }
    }
}
/// <summary>
/// Same branching as Parse_Uint, applied to ulong.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Ulong", false)]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Ulong : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public ValueArgument<NumberStyles> NumberStyle;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public readonly ValueOutput<ulong> Value;

    public readonly ValueOutput<bool> IsParsed;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public Parse_Ulong()
    {
        Value = new ValueOutput<ulong>(this);
        IsParsed = new ValueOutput<bool>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        ulong value;
        try
        {
            if (NumberStyle.Source != null)
            {
                // "18446744073709551616" is one past ulong.MaxValue, so ulong.TryParse returns
                // false and sets Value to 0.
                IsParsed.Write(ulong.TryParse(Str.Evaluate(context), NumberStyle.Evaluate(context), FormatProvider.Evaluate(context), out value), context);
            }
            else
            {
                IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out value), context);
            }
        }
        catch
        {
            IsParsed.Write(value: false, context);
            value = 0uL;
        }
        Value.Write(value, context);
    }
}
/// <summary>
/// Sbyte formatter. For example, -128 with "X" gives "80", because hex formatting of a negative
/// number shows its two's-complement bits at the type's width.
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Sbyte : ObjectFunctionNode<ExecutionContext, string>
{
    public ValueArgument<sbyte> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    protected override string Compute(ExecutionContext context)
    {
        sbyte num = V.Evaluate(context);
        try
        {
            return num.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
        }
        catch (FormatException)
        {
            return num.ToString(FormatProvider.Evaluate(context));
        }
    }
}
/// <summary>
/// Sbyte parser through RobustParser, with 0 as the value on an exception.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Sbyte", false)]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Sbyte : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<sbyte> Value;

    public readonly ValueOutput<bool> IsParsed;

    public Parse_Sbyte()
    {
        Value = new ValueOutput<sbyte>(this);
        IsParsed = new ValueOutput<bool>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        sbyte value;
        try
        {
            IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out value), context);
        }
        catch
        {
            IsParsed.Write(value: false, context);
            value = 0;
        }
        Value.Write(value, context);
    }
}
/// <summary>
/// Short formatter. For example, -5 with "D3" gives "-005", since the precision pads digits and not
/// the sign.
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Short : ObjectFunctionNode<ExecutionContext, string>
{
    public ValueArgument<short> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    protected override string Compute(ExecutionContext context)
    {
        short num = V.Evaluate(context);
        try
        {
            return num.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
        }
        catch (FormatException)
        {
            return num.ToString(FormatProvider.Evaluate(context));
        }
    }
}
/// <summary>
/// Short parser; it has no NumberStyle path, so RobustParser alone decides what text is accepted.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Short", false)]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Short : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<short> Value;

    public readonly ValueOutput<bool> IsParsed;

    public Parse_Short()
    {
        Value = new ValueOutput<short>(this);
        IsParsed = new ValueOutput<bool>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        short value;
        try
        {
            IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out value), context);
        }
        catch
        {
            IsParsed.Write(value: false, context);
            value = 0;
        }
        Value.Write(value, context);
    }
}
/// <summary>
/// Int formatter. For example, 1234 with "N0" and the de-DE culture gives "1.234", because the
/// provider supplies the group separator.
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Int : ObjectFunctionNode<ExecutionContext, string>
{
    public ValueArgument<int> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    protected override string Compute(ExecutionContext context)
    {
        int num = V.Evaluate(context);
        try
        {
            return num.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
        }
        catch (FormatException)
        {
            return num.ToString(FormatProvider.Evaluate(context));
        }
    }
}
/// <summary>
/// Int parser with the optional NumberStyle and FormatProvider path.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Int", false)]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Int : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public ValueArgument<NumberStyles> NumberStyle;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public readonly ValueOutput<int> Value;

    public readonly ValueOutput<bool> IsParsed;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public Parse_Int()
    {
        Value = new ValueOutput<int>(this);
        IsParsed = new ValueOutput<bool>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        int value;
        try
        {
            if (NumberStyle.Source != null)
            {
                // Example: with NumberStyles.AllowThousands and the invariant culture, "1,234"
                // parses to 1234, while NumberStyles.None rejects "-7" because it allows no sign.
                IsParsed.Write(int.TryParse(Str.Evaluate(context), NumberStyle.Evaluate(context), FormatProvider.Evaluate(context), out value), context);
            }
            else
            {
                IsParsed.Write(RobustParser.TryParse(Str.Evaluate(context), out value), context);
            }
        }
        catch
        {
            IsParsed.Write(value: false, context);
            value = 0;
        }
        Value.Write(value, context);
    }
}
/// <summary>
/// Long formatter. For example, long.MinValue with a null Format gives "-9223372036854775808".
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Long : ObjectFunctionNode<ExecutionContext, string>
{
    public ValueArgument<long> V;

    public ObjectArgument<string> Format;

    public ObjectArgument<IFormatProvider> FormatProvider;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    protected override string Compute(ExecutionContext context)
    {
        long num = V.Evaluate(context);
        try
        {
            return num.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
        }
        catch (FormatException)
        {
            return num.ToString(FormatProvider.Evaluate(context));
        }
    }
}
