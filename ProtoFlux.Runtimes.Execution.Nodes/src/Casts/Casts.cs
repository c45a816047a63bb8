/*
 * Defines ProtoFlux cast nodes that each turn one input value into another type, as subclasses of
 * ValueCast<TIn, TOut> whose Compute reads Input once for the given execution context and returns
 * the converted result. Nodes from float and double lean directly on C# numeric conversions. Nodes
 * from decimal to integer types and char clamp to the target range first, because decimal
 * narrowing throws when the value does not fit. Char nodes widen exactly or keep low bits, and
 * vector nodes hand the work to the conversion operators of the Elements.Core vector types. No
 * node holds state of its own between calls.
 */
using System;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Quantity;
using Elements.Data;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    /// <summary>
    /// The attribute repeats the source and target types that also appear as the generic arguments
    /// of the base class, so each class carries the same pair twice.
    /// </summary>
    [global::ProtoFlux.Core.ValueCast(typeof(float), typeof(decimal))]
    public class Cast_float_To_decimal : ValueCast<float, decimal>
    {
        /// <summary>
        /// Compute is the override each node supplies; it receives the execution context and must
        /// return a value of the target type.
        /// </summary>
        protected override decimal Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // C# throws OverflowException when a float is NaN, infinity or larger in magnitude
            // than decimal can hold, so unlike the clamped decimal nodes below, this node can fail
            // on such input.
            return (decimal)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(float), typeof(char))]
    public class Cast_float_To_char : ValueCast<float, char>
    {
        protected override char Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // Out-of-range or NaN input gives an unspecified char in an unchecked context, and
            // OverflowException if checked arithmetic is enabled; in-range values drop their
            // fraction, so 65.7f gives 'A'.
            return (char)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(double), typeof(byte))]
    public class Cast_double_To_byte : ValueCast<double, byte>
    {
        protected override byte Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // In-range values truncate toward zero, so 200.9 gives 200 and -0.5 gives 0; values
            // outside 0 to 255, and NaN, give an unspecified byte when unchecked, or throw if
            // checked arithmetic is enabled.
            return (byte)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(double), typeof(ushort))]
    public class Cast_double_To_ushort : ValueCast<double, ushort>
    {
        protected override ushort Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            return (ushort)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(double), typeof(uint))]
    public class Cast_double_To_uint : ValueCast<double, uint>
    {
        protected override uint Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // Same truncation rule as the other double nodes: 3.99 gives 3, while negative numbers
            // below -1 or values above 4294967295 fall outside uint and have no defined result
            // when unchecked.
            return (uint)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(double), typeof(ulong))]
    public class Cast_double_To_ulong : ValueCast<double, ulong>
    {
        protected override ulong Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // Double holds only 53 bits of mantissa, so large inputs near the top of the ulong
            // range were already rounded before this conversion, and values at or past 2^64 are
            // out of range.
            return (ulong)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(double), typeof(sbyte))]
    public class Cast_double_To_sbyte : ValueCast<double, sbyte>
    {
        protected override sbyte Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // The only signed byte node from double; 127.9 gives 127 and -128.9 gives -128, but
            // anything beyond that range has no defined result when unchecked.
            return (sbyte)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(double), typeof(short))]
    public class Cast_double_To_short : ValueCast<double, short>
    {
        protected override short Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // Values from -32768 to 32767 after truncation convert exactly; for example -12.6
            // gives -12.
            return (short)Input.ReadValue(context);
        }
    }

    /// <summary>
    /// This extra attribute names Legacy_Cast_double_To_int together with the feature key "NetCore"
    /// and the number 0, tying this node to that type; it is the only class here carrying it.
    /// </summary>
    [FeatureUpgradeReplacement("NetCore", 0, typeof(Legacy_Cast_double_To_int))]
    [global::ProtoFlux.Core.ValueCast(typeof(double), typeof(int))]
    public class Cast_double_To_int : ValueCast<double, int>
    {
        protected override int Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // Truncates toward zero, so 2.5 and -2.5 give 2 and -2; input outside the int range or
            // NaN has no defined value when unchecked.
            return (int)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(double), typeof(long))]
    public class Cast_double_To_long : ValueCast<double, long>
    {
        protected override long Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // A double can name long.MaxValue only after rounding it up to 2^63, which is already
            // outside long, so inputs at that magnitude are out of range.
            return (long)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(double), typeof(float))]
    public class Cast_double_To_float : ValueCast<double, float>
    {
        protected override float Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // Narrowing double to float never throws: the value rounds to the nearest float,
            // magnitudes too large become infinity of the same sign, tiny ones become zero, and
            // NaN stays NaN.
            return (float)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(double), typeof(decimal))]
    public class Cast_double_To_decimal : ValueCast<double, decimal>
    {
        protected override decimal Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // As with the float node, NaN, infinity or a magnitude above roughly 7.9e28 makes this
            // cast throw OverflowException rather than clamp.
            return (decimal)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(double), typeof(char))]
    public class Cast_double_To_char : ValueCast<double, char>
    {
        protected override char Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // In-range values truncate, so 97.2 gives 'a'; negative values below -1 or values
            // above 65535 have no defined result when unchecked.
            return (char)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(decimal), typeof(byte))]
    public class Cast_decimal_To_byte : ValueCast<decimal, byte>
    {
        /// <summary>
        /// The decimal nodes to integer types and char share one pattern: read once, return the low
        /// bound for values at or under it, the high bound for values at or over it, and otherwise
        /// truncate.
        /// </summary>
        protected override byte Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            decimal value = Input.ReadValue(context);

            // Clamping is needed because decimal narrowing throws OverflowException whatever the
            // checked context; this check maps every value up to 0, such as -3.5, to 0.
            if (value <= 0)
                return Byte.MinValue;

            // For example 300.7 returns 255 here instead of throwing; the value 255 itself also
            // takes this branch and gives the same result as the cast would.
            if (value >= Byte.MaxValue)
                return Byte.MaxValue;

            // Reached only when 0 < value < 255, so the cast cannot overflow; it truncates toward
            // zero, so 12.9 gives 12.
            return (byte)value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(decimal), typeof(ushort))]
    public class Cast_decimal_To_ushort : ValueCast<decimal, ushort>
    {
        protected override ushort Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            decimal value = Input.ReadValue(context);

            // Same clamp as the byte node with a 0 to 65535 range; 70000.2 returns 65535 and
            // 40000.8 returns 40000.
            if (value <= 0)
                return UInt16.MinValue;

            if (value >= UInt16.MaxValue)
                return UInt16.MaxValue;

            return (ushort)value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(decimal), typeof(uint))]
    public class Cast_decimal_To_uint : ValueCast<decimal, uint>
    {
        protected override uint Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            decimal value = Input.ReadValue(context);

            // The lower clamp at 0 keeps negative input, which would throw on a direct cast to
            // uint, at the bottom of the range.
            if (value <= 0)
                return UInt32.MinValue;

            if (value >= UInt32.MaxValue)
                return UInt32.MaxValue;

            return (uint)value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(decimal), typeof(ulong))]
    public class Cast_decimal_To_ulong : ValueCast<decimal, ulong>
    {
        protected override ulong Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            decimal value = Input.ReadValue(context);

            if (value <= 0)
                return UInt64.MinValue;

            // UInt64.MaxValue converts to decimal exactly, so the comparison is exact at the
            // boundary and values above 18446744073709551615 return that maximum.
            if (value >= UInt64.MaxValue)
                return UInt64.MaxValue;

            return (ulong)value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(decimal), typeof(sbyte))]
    public class Cast_decimal_To_sbyte : ValueCast<decimal, sbyte>
    {
        protected override sbyte Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            decimal value = Input.ReadValue(context);

            // Signed targets clamp against their own minimum rather than 0; -200 returns -128,
            // while -3.7 passes both checks and truncates to -3.
            if (value <= SByte.MinValue)
                return SByte.MinValue;

            if (value >= SByte.MaxValue)
                return SByte.MaxValue;

            return (sbyte)value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(decimal), typeof(short))]
    public class Cast_decimal_To_short : ValueCast<decimal, short>
    {
        protected override short Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            decimal value = Input.ReadValue(context);

            // The short range is -32768 to 32767; for example 40000.5 returns 32767 and -32768.9
            // returns -32768.
            if (value <= Int16.MinValue)
                return Int16.MinValue;

            if (value >= Int16.MaxValue)
                return Int16.MaxValue;

            return (short)value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(decimal), typeof(int))]
    public class Cast_decimal_To_int : ValueCast<decimal, int>
    {
        protected override int Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            decimal value = Input.ReadValue(context);

            // For example -3000000000 returns int's minimum and 2147483647.9 takes the upper
            // branch, returning 2147483647.
            if (value <= Int32.MinValue)
                return Int32.MinValue;

            if (value >= Int32.MaxValue)
                return Int32.MaxValue;

            return (int)value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(decimal), typeof(long))]
    public class Cast_decimal_To_long : ValueCast<decimal, long>
    {
        protected override long Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            decimal value = Input.ReadValue(context);

            // Both long bounds convert to decimal exactly, so the clamp compares against the true
            // limits; everything between them truncates toward zero.
            if (value <= Int64.MinValue)
                return Int64.MinValue;

            if (value >= Int64.MaxValue)
                return Int64.MaxValue;

            return (long)value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(decimal), typeof(float))]
    public class Cast_decimal_To_float : ValueCast<decimal, float>
    {
        protected override float Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // No clamp is needed here: the largest decimal, about 7.9e28, is far inside float's
            // range, so the cast only rounds to the nearest float and never throws.
            return (float)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(decimal), typeof(double))]
    public class Cast_decimal_To_double : ValueCast<decimal, double>
    {
        protected override double Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // Double also covers every decimal magnitude, so this cast rounds to about 15 to 17
            // significant digits and never throws.
            return (double)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(decimal), typeof(char))]
    public class Cast_decimal_To_char : ValueCast<decimal, char>
    {
        protected override char Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            decimal value = Input.ReadValue(context);

            // Char converts implicitly to decimal, so the bounds are 0 and 65535, and negative
            // input returns '\0'.
            if (value <= Char.MinValue)
                return Char.MinValue;

            if (value >= Char.MaxValue)
                return Char.MaxValue;

            // Reached only for 0 < value < 65535; 65.9 truncates to 65, which is 'A'.
            return (char)value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(char), typeof(byte))]
    public class Cast_char_To_byte : ValueCast<char, byte>
    {
        protected override byte Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // Char to byte keeps only the low 8 bits when unchecked, so 'Ł' at code 321 gives 65;
            // with checked arithmetic enabled, codes above 255 throw.
            return (byte)Input.ReadValue(context);
        }
    }
    [global::ProtoFlux.Core.ValueCast(typeof(char), typeof(ushort))]
    public class Cast_char_To_ushort : ValueCast<char, ushort>
    {
        protected override ushort Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // No cast is written because char converts implicitly to ushort; both are unsigned
            // 16-bit, so every code passes through unchanged, and the wider uint, ulong, int and
            // long nodes below are exact as well.
            return Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(char), typeof(uint))]
    public class Cast_char_To_uint : ValueCast<char, uint>
    {
        protected override uint Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            return Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(char), typeof(ulong))]
    public class Cast_char_To_ulong : ValueCast<char, ulong>
    {
        protected override ulong Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            return Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(char), typeof(sbyte))]
    public class Cast_char_To_sbyte : ValueCast<char, sbyte>
    {
        protected override sbyte Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // Codes 0 to 127 convert exactly; higher codes keep their low 8 bits as a signed value
            // when unchecked, so code 200 gives -56.
            return (sbyte)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(char), typeof(short))]
    public class Cast_char_To_short : ValueCast<char, short>
    {
        protected override short Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // Codes above 32767 wrap when unchecked, so code 40000 gives 40000 - 65536 = -25536.
            return (short)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(char), typeof(int))]
    public class Cast_char_To_int : ValueCast<char, int>
    {
        protected override int Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            return Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(char), typeof(long))]
    public class Cast_char_To_long : ValueCast<char, long>
    {
        protected override long Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            return Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(char), typeof(float))]
    public class Cast_char_To_float : ValueCast<char, float>
    {
        protected override float Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // Every char code is at most 65535, well within the 24-bit exact integer range of
            // float, so the implicit conversion loses nothing.
            return Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(char), typeof(double))]
    public class Cast_char_To_double : ValueCast<char, double>
    {
        protected override double Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            return Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(char), typeof(decimal))]
    public class Cast_char_To_decimal : ValueCast<char, decimal>
    {
        protected override decimal Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // Char converts to decimal exactly; the written cast changes nothing about the result.
            return (decimal)Input.ReadValue(context);
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(bool2), typeof(bool3))]
    public class Cast_bool2_To_bool3 : ValueCast<bool2, bool3>
    {
        protected override bool3 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            // The vector nodes read into a local of the source type so that returning it applies
            // the vector type's conversion to the target type.
            bool2 value = Input.ReadValue(context);
            // Returning bool2 as bool3 compiles only through an implicit conversion between these
            // types, and that conversion decides the third component.
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(bool2), typeof(bool4))]
    public class Cast_bool2_To_bool4 : ValueCast<bool2, bool4>
    {
        protected override bool4 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            bool2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(byte2), typeof(ushort2))]
    public class Cast_byte2_To_ushort2 : ValueCast<byte2, ushort2>
    {
        protected override ushort2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            byte2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(byte2), typeof(uint2))]
    public class Cast_byte2_To_uint2 : ValueCast<byte2, uint2>
    {
        protected override uint2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            byte2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(byte2), typeof(ulong2))]
    public class Cast_byte2_To_ulong2 : ValueCast<byte2, ulong2>
    {
        protected override ulong2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            byte2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(byte2), typeof(sbyte2))]
    public class Cast_byte2_To_sbyte2 : ValueCast<byte2, sbyte2>
    {
        protected override sbyte2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            byte2 value = Input.ReadValue(context);
            // The explicit cast calls the vector type's own explicit conversion, and how
            // components outside the signed byte range come out is decided by that operator.
            return (sbyte2)value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(byte2), typeof(short2))]
    public class Cast_byte2_To_short2 : ValueCast<byte2, short2>
    {
        protected override short2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            byte2 value = Input.ReadValue(context);
            // Widening from byte2 to short2 goes through an implicit conversion with no written
            // cast, as do the uint2, int2, float2 and similar nodes around it.
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(byte2), typeof(int2))]
    public class Cast_byte2_To_int2 : ValueCast<byte2, int2>
    {
        protected override int2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            byte2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(byte2), typeof(long2))]
    public class Cast_byte2_To_long2 : ValueCast<byte2, long2>
    {
        protected override long2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            byte2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(byte2), typeof(float2))]
    public class Cast_byte2_To_float2 : ValueCast<byte2, float2>
    {
        protected override float2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            byte2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(byte2), typeof(double2))]
    public class Cast_byte2_To_double2 : ValueCast<byte2, double2>
    {
        protected override double2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            byte2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(byte2), typeof(byte3))]
    public class Cast_byte2_To_byte3 : ValueCast<byte2, byte3>
    {
        protected override byte3 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            byte2 value = Input.ReadValue(context);
            // The byte3 result comes from an implicit conversion from byte2, which decides the
            // added component.
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(byte2), typeof(byte4))]
    public class Cast_byte2_To_byte4 : ValueCast<byte2, byte4>
    {
        protected override byte4 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            byte2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(ushort2), typeof(byte2))]
    public class Cast_ushort2_To_byte2 : ValueCast<ushort2, byte2>
    {
        protected override byte2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            ushort2 value = Input.ReadValue(context);
            // Narrowing ushort2 to byte2 needs this explicit cast, and the conversion operator
            // determines how components above 255 are handled.
            return (byte2)value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(ushort2), typeof(uint2))]
    public class Cast_ushort2_To_uint2 : ValueCast<ushort2, uint2>
    {
        protected override uint2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            ushort2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(ushort2), typeof(ulong2))]
    public class Cast_ushort2_To_ulong2 : ValueCast<ushort2, ulong2>
    {
        protected override ulong2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            ushort2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(ushort2), typeof(sbyte2))]
    public class Cast_ushort2_To_sbyte2 : ValueCast<ushort2, sbyte2>
    {
        protected override sbyte2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            ushort2 value = Input.ReadValue(context);
            // Like the byte2 node, this goes through the explicit ushort2 to sbyte2 conversion
            // rather than an implicit one.
            return (sbyte2)value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(ushort2), typeof(short2))]
    public class Cast_ushort2_To_short2 : ValueCast<ushort2, short2>
    {
        protected override short2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            ushort2 value = Input.ReadValue(context);
            // Short2 cannot hold every ushort component, so the cast is written out and its
            // operator governs components above 32767.
            return (short2)value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(ushort2), typeof(int2))]
    public class Cast_ushort2_To_int2 : ValueCast<ushort2, int2>
    {
        protected override int2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            ushort2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(ushort2), typeof(long2))]
    public class Cast_ushort2_To_long2 : ValueCast<ushort2, long2>
    {
        protected override long2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            ushort2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(ushort2), typeof(float2))]
    public class Cast_ushort2_To_float2 : ValueCast<ushort2, float2>
    {
        protected override float2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            ushort2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(ushort2), typeof(double2))]
    public class Cast_ushort2_To_double2 : ValueCast<ushort2, double2>
    {
        protected override double2 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            ushort2 value = Input.ReadValue(context);
            return value;
        }
    }

    [global::ProtoFlux.Core.ValueCast(typeof(ushort2), typeof(ushort3))]
    public class Cast_ushort2_To_ushort3 : ValueCast<ushort2, ushort3>
    {
        protected override ushort3 Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
        {
            ushort2 value = Input.ReadValue(context);
            // Adding a third component goes through an implicit conversion from ushort2 to
            // ushort3, which decides the new component's value.
            return value;
        }
    }
}
