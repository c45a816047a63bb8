// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Elements.Core;

/// <summary>
/// Lenient parsing of user-typed text into numbers, booleans, dates, vectors, quaternions, colors
/// and matrices, independent of the current culture.
/// </summary>
public static class RobustParser
{
    /// <summary>
    /// Parses <paramref name="text"/> as a <typeparamref name="T"/>; false (and the default value)
    /// when it cannot. Surrounding spaces are ignored. Numbers use '.' as decimal point, though a
    /// lone ',' in a fractional number is taken as one too ("2,5"); otherwise ',' groups digits. Booleans
    /// accept true/false, yes/no, on/off and 1/0. Vectors and the like take their own text form
    /// ("[1; 2; 3]") or the looser "(1, 2, 3)" and "1 2 3".
    /// </summary>
    public static bool TryParse<T>(string? text, out T value)
    {
        value = default!;
        if (text == null)
            return false;
        string s = text.Trim();
        object? result = null;
        bool ok;
        Type type = typeof(T);
        if (type == typeof(bool))
            ok = TryBool(s, out bool b) && Box(b, out result);
        else if (type == typeof(char))
            ok = (text.Length == 1 ? Box(text[0], out result) : s.Length == 1 && Box(s[0], out result));
        else if (type == typeof(string))
            ok = Box(text, out result);
        else if (type == typeof(DateTime))
            ok = (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out DateTime d)
                || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d)) && Box(d, out result);
        else if (type == typeof(TimeSpan))
            ok = (TimeSpan.TryParse(s, CultureInfo.InvariantCulture, out TimeSpan t) || TimeSpan.TryParse(s, CultureInfo.CurrentCulture, out t)) && Box(t, out result);
        else if (type.IsPrimitive || type == typeof(decimal))
            ok = TryNumber(s, type, out result);
        else
            ok = Composite<T>.TryParse(s, out value);
        if (ok && result != null)
            value = (T)result;
        return ok;
    }

    static bool Box<V>(V v, out object? boxed)
    {
        boxed = v;
        return true;
    }

    static bool TryBool(string s, out bool value)
    {
        switch (s.ToLowerInvariant())
        {
            case "true": case "yes": case "y": case "on": case "1":
                value = true;
                return true;
            case "false": case "no": case "n": case "off": case "0":
                value = false;
                return true;
            default:
                value = false;
                return false;
        }
    }

    static bool TryNumber(string s, Type type, out object? result)
    {
        result = null;
        if (s.Length == 0)
            return false;
        bool integer = type != typeof(float) && type != typeof(double) && type != typeof(decimal);
        var style = integer ? NumberStyles.Integer | NumberStyles.AllowThousands : NumberStyles.Float | NumberStyles.AllowThousands;
        // A single comma and no point in a fractional number is a decimal comma, as typed in many
        // locales ("2,5"), not a digit group.
        if (!integer && s.Count(c => c == ',') == 1 && !s.Contains('.'))
            s = s.Replace(',', '.');
        return TryParseNumber(s, type, style, CultureInfo.InvariantCulture, out result);
    }

    static bool TryParseNumber(string s, Type type, NumberStyles style, IFormatProvider provider, out object? result)
    {
        result = null;
        bool ok;
        switch (Type.GetTypeCode(type))
        {
            case TypeCode.SByte: ok = sbyte.TryParse(s, style, provider, out sbyte i8); result = i8; break;
            case TypeCode.Byte: ok = byte.TryParse(s, style, provider, out byte u8); result = u8; break;
            case TypeCode.Int16: ok = short.TryParse(s, style, provider, out short i16); result = i16; break;
            case TypeCode.UInt16: ok = ushort.TryParse(s, style, provider, out ushort u16); result = u16; break;
            case TypeCode.Int32: ok = int.TryParse(s, style, provider, out int i32); result = i32; break;
            case TypeCode.UInt32: ok = uint.TryParse(s, style, provider, out uint u32); result = u32; break;
            case TypeCode.Int64: ok = long.TryParse(s, style, provider, out long i64); result = i64; break;
            case TypeCode.UInt64: ok = ulong.TryParse(s, style, provider, out ulong u64); result = u64; break;
            case TypeCode.Single: ok = float.TryParse(s, style, provider, out float f); result = f; break;
            case TypeCode.Double: ok = double.TryParse(s, style, provider, out double d); result = d; break;
            case TypeCode.Decimal: ok = decimal.TryParse(s, style, provider, out decimal m); result = m; break;
            default: ok = false; break;
        }
        return ok;
    }

    /// <summary>The types that parse their own text form through a static TryParse(string, out T).</summary>
    static class Composite<T>
    {
        delegate bool Parser(string? text, out T value);

        static readonly Parser? parse = FindParser();

        static Parser? FindParser()
        {
            var method = typeof(T).GetMethod("TryParse", BindingFlags.Public | BindingFlags.Static, new[] { typeof(string), typeof(T).MakeByRefType() });
            return method == null || method.ReturnType != typeof(bool) ? null : method.CreateDelegate<Parser>();
        }

        public static bool TryParse(string s, out T value)
        {
            value = default!;
            if (parse == null)
                return false;
            if (parse(s, out value))
                return true;
            string loose = Loosen(s);
            return loose != s && parse(loose, out value);
        }

        /// <summary>
        /// Rewrites "(1, 2, 3)", "{1, 2, 3}" and "1 2 3" into the bracket form "[1; 2; 3]": other
        /// brackets become square ones and commas or runs of spaces become "; ".
        /// </summary>
        static string Loosen(string s)
        {
            var chars = s.Select(c => c switch { '(' or '{' or '<' => '[', ')' or '}' or '>' => ']', _ => c }).ToArray();
            string text = new string(chars);
            if (!text.Contains(';'))
            {
                text = text.Replace(",", ";");
                if (!text.Contains(';'))
                    text = string.Join("; ", text.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            return text;
        }
    }
}
