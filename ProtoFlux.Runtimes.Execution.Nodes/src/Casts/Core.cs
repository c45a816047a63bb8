/*
 * Defines graph nodes that each convert one numeric primitive value into another. Each class pairs
 * a ValueCast attribute naming its source and target types with a matching ValueCast<TIn, TOut>
 * base. Its Compute override reads input 0 from the execution context with ReadValue and applies
 * an ordinary C# conversion, explicit or implicit. No node holds state or checks range, so in an
 * unchecked context results follow C#'s conversion rules. Integer narrowing keeps the low bits,
 * and a signed source is sign-extended when it widens to an unsigned target. Large integers can
 * lose precision in float or double, and float-to-integer conversion truncates toward zero.
 */
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(uint), typeof(ulong))]
public class Cast_uint_To_ulong : ValueCast<uint, ulong>
{
	protected override ulong Compute(ExecutionContext context)
	{
		// Every uint fits in ulong, so the implicit widening keeps the value exactly.
		return ExecutionContextExtensions.ReadValue<uint>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(uint), typeof(sbyte))]
public class Cast_uint_To_sbyte : ValueCast<uint, sbyte>
{
	protected override sbyte Compute(ExecutionContext context)
	{
		// Only the low 8 bits survive, read as signed: 200 becomes -56 and 300 becomes 44.
		return (sbyte)ExecutionContextExtensions.ReadValue<uint>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(uint), typeof(short))]
public class Cast_uint_To_short : ValueCast<uint, short>
{
	protected override short Compute(ExecutionContext context)
	{
		// Keeps the low 16 bits as a signed value: 40000 becomes 40000 - 65536 = -25536.
		return (short)ExecutionContextExtensions.ReadValue<uint>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(uint), typeof(int))]
public class Cast_uint_To_int : ValueCast<uint, int>
{
	protected override int Compute(ExecutionContext context)
	{
		// The 32 bits are reinterpreted as signed, so inputs above 2147483647 turn negative:
		// 3000000000 becomes -1294967296.
		return (int)ExecutionContextExtensions.ReadValue<uint>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(uint), typeof(long))]
public class Cast_uint_To_long : ValueCast<uint, long>
{
	protected override long Compute(ExecutionContext context)
	{
		// long holds every uint, so this implicit widening leaves the value unchanged.
		return ExecutionContextExtensions.ReadValue<uint>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(uint), typeof(float))]
public class Cast_uint_To_float : ValueCast<uint, float>
{
	protected override float Compute(ExecutionContext context)
	{
		// float carries 24 significant bits, so large inputs round to the nearest float: 16777217
		// becomes 16777216 and 4294967295 becomes 4294967296.
		return (float)ExecutionContextExtensions.ReadValue<uint>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(uint), typeof(double))]
public class Cast_uint_To_double : ValueCast<uint, double>
{
	protected override double Compute(ExecutionContext context)
	{
		// double has 53 significant bits, enough for every uint, so this implicit conversion is
		// exact.
		return ExecutionContextExtensions.ReadValue<uint>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(uint), typeof(decimal))]
public class Cast_uint_To_decimal : ValueCast<uint, decimal>
{
	protected override decimal Compute(ExecutionContext context)
	{
		// decimal represents every uint exactly, so no value changes here.
		return (decimal)ExecutionContextExtensions.ReadValue<uint>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(uint), typeof(char))]
public class Cast_uint_To_char : ValueCast<uint, char>
{
	protected override char Compute(ExecutionContext context)
	{
		// Yields the UTF-16 code unit formed by the low 16 bits: 65601 becomes 65, the letter A.
		return (char)ExecutionContextExtensions.ReadValue<uint>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong), typeof(byte))]
public class Cast_ulong_To_byte : ValueCast<ulong, byte>
{
	protected override byte Compute(ExecutionContext context)
	{
		// Keeps the low 8 bits: 257 becomes 1 and 511 becomes 255.
		return (byte)ExecutionContextExtensions.ReadValue<ulong>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong), typeof(ushort))]
public class Cast_ulong_To_ushort : ValueCast<ulong, ushort>
{
	protected override ushort Compute(ExecutionContext context)
	{
		// Keeps the low 16 bits: 65537 becomes 1.
		return (ushort)ExecutionContextExtensions.ReadValue<ulong>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong), typeof(uint))]
public class Cast_ulong_To_uint : ValueCast<ulong, uint>
{
	protected override uint Compute(ExecutionContext context)
	{
		// Drops the upper 32 bits: 4294967296 becomes 0 and 4294967297 becomes 1.
		return (uint)ExecutionContextExtensions.ReadValue<ulong>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong), typeof(sbyte))]
public class Cast_ulong_To_sbyte : ValueCast<ulong, sbyte>
{
	protected override sbyte Compute(ExecutionContext context)
	{
		// Low 8 bits read as signed: 255 becomes -1.
		return (sbyte)ExecutionContextExtensions.ReadValue<ulong>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong), typeof(short))]
public class Cast_ulong_To_short : ValueCast<ulong, short>
{
	protected override short Compute(ExecutionContext context)
	{
		// Low 16 bits read as signed: 65535 becomes -1.
		return (short)ExecutionContextExtensions.ReadValue<ulong>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong), typeof(int))]
public class Cast_ulong_To_int : ValueCast<ulong, int>
{
	protected override int Compute(ExecutionContext context)
	{
		// Low 32 bits read as signed: 4294967295 becomes -1 and 2147483648 becomes -2147483648.
		return (int)ExecutionContextExtensions.ReadValue<ulong>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong), typeof(long))]
public class Cast_ulong_To_long : ValueCast<ulong, long>
{
	protected override long Compute(ExecutionContext context)
	{
		// The same 64 bits are reinterpreted as signed, so inputs from 9223372036854775808 upward
		// turn negative and ulong.MaxValue becomes -1.
		return (long)ExecutionContextExtensions.ReadValue<ulong>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong), typeof(float))]
public class Cast_ulong_To_float : ValueCast<ulong, float>
{
	protected override float Compute(ExecutionContext context)
	{
		// Rounds to the nearest float, so ulong.MaxValue becomes 2 to the 64th power.
		return (float)ExecutionContextExtensions.ReadValue<ulong>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong), typeof(double))]
public class Cast_ulong_To_double : ValueCast<ulong, double>
{
	protected override double Compute(ExecutionContext context)
	{
		// The conversion is implicit, but above 2 to the 53rd power not every integer fits:
		// 9007199254740993 becomes 9007199254740992.
		return ExecutionContextExtensions.ReadValue<ulong>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong), typeof(decimal))]
public class Cast_ulong_To_decimal : ValueCast<ulong, decimal>
{
	protected override decimal Compute(ExecutionContext context)
	{
		// decimal's 96-bit integer part covers the full ulong range, so nothing is lost.
		return (decimal)ExecutionContextExtensions.ReadValue<ulong>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong), typeof(char))]
public class Cast_ulong_To_char : ValueCast<ulong, char>
{
	protected override char Compute(ExecutionContext context)
	{
		// Low 16 bits as a UTF-16 code unit: 65536 becomes the null character.
		return (char)ExecutionContextExtensions.ReadValue<ulong>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(sbyte), typeof(byte))]
public class Cast_sbyte_To_byte : ValueCast<sbyte, byte>
{
	protected override byte Compute(ExecutionContext context)
	{
		// Reuses the 8 bits as unsigned: -1 becomes 255 and -128 becomes 128.
		return (byte)ExecutionContextExtensions.ReadValue<sbyte>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(sbyte), typeof(ushort))]
public class Cast_sbyte_To_ushort : ValueCast<sbyte, ushort>
{
	protected override ushort Compute(ExecutionContext context)
	{
		// The value is sign-extended before truncation, so -1 becomes 65535 and -128 becomes
		// 65408.
		return (ushort)ExecutionContextExtensions.ReadValue<sbyte>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(sbyte), typeof(uint))]
public class Cast_sbyte_To_uint : ValueCast<sbyte, uint>
{
	protected override uint Compute(ExecutionContext context)
	{
		// Sign-extended to 32 bits: -1 becomes 4294967295.
		return (uint)ExecutionContextExtensions.ReadValue<sbyte>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(sbyte), typeof(ulong))]
public class Cast_sbyte_To_ulong : ValueCast<sbyte, ulong>
{
	protected override ulong Compute(ExecutionContext context)
	{
		// Sign-extended to 64 bits: -2 becomes 18446744073709551614, not 254.
		return (ulong)ExecutionContextExtensions.ReadValue<sbyte>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(sbyte), typeof(short))]
public class Cast_sbyte_To_short : ValueCast<sbyte, short>
{
	protected override short Compute(ExecutionContext context)
	{
		// Implicit widening keeps both sign and value for every sbyte; the int and long nodes that
		// follow behave the same way.
		return ExecutionContextExtensions.ReadValue<sbyte>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(sbyte), typeof(int))]
public class Cast_sbyte_To_int : ValueCast<sbyte, int>
{
	protected override int Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<sbyte>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(sbyte), typeof(long))]
public class Cast_sbyte_To_long : ValueCast<sbyte, long>
{
	protected override long Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<sbyte>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(sbyte), typeof(float))]
public class Cast_sbyte_To_float : ValueCast<sbyte, float>
{
	protected override float Compute(ExecutionContext context)
	{
		// Every sbyte value is exactly representable in float, so no rounding occurs here or in
		// the double node.
		return ExecutionContextExtensions.ReadValue<sbyte>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(sbyte), typeof(double))]
public class Cast_sbyte_To_double : ValueCast<sbyte, double>
{
	protected override double Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<sbyte>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(sbyte), typeof(decimal))]
public class Cast_sbyte_To_decimal : ValueCast<sbyte, decimal>
{
	protected override decimal Compute(ExecutionContext context)
	{
		// Exact for every sbyte, including negative values.
		return (decimal)ExecutionContextExtensions.ReadValue<sbyte>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(sbyte), typeof(char))]
public class Cast_sbyte_To_char : ValueCast<sbyte, char>
{
	protected override char Compute(ExecutionContext context)
	{
		// Sign-extended to 16 bits: -1 becomes code unit 65535, while 0 to 127 map to the same
		// code points.
		return (char)ExecutionContextExtensions.ReadValue<sbyte>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(short), typeof(byte))]
public class Cast_short_To_byte : ValueCast<short, byte>
{
	protected override byte Compute(ExecutionContext context)
	{
		// Low 8 bits: 300 becomes 44 and -1 becomes 255.
		return (byte)ExecutionContextExtensions.ReadValue<short>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(short), typeof(ushort))]
public class Cast_short_To_ushort : ValueCast<short, ushort>
{
	protected override ushort Compute(ExecutionContext context)
	{
		// The same 16 bits are reinterpreted: -1 becomes 65535 and -32768 becomes 32768.
		return (ushort)ExecutionContextExtensions.ReadValue<short>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(short), typeof(uint))]
public class Cast_short_To_uint : ValueCast<short, uint>
{
	protected override uint Compute(ExecutionContext context)
	{
		// Sign-extended: -2 becomes 4294967294.
		return (uint)ExecutionContextExtensions.ReadValue<short>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(short), typeof(ulong))]
public class Cast_short_To_ulong : ValueCast<short, ulong>
{
	protected override ulong Compute(ExecutionContext context)
	{
		// Sign-extended to 64 bits, so -1 becomes ulong.MaxValue.
		return (ulong)ExecutionContextExtensions.ReadValue<short>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(short), typeof(sbyte))]
public class Cast_short_To_sbyte : ValueCast<short, sbyte>
{
	protected override sbyte Compute(ExecutionContext context)
	{
		// Low 8 bits read as signed: 200 becomes -56 and 128 becomes -128.
		return (sbyte)ExecutionContextExtensions.ReadValue<short>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(short), typeof(int))]
public class Cast_short_To_int : ValueCast<short, int>
{
	protected override int Compute(ExecutionContext context)
	{
		// Implicit widening is exact for every short, as are the long, float and double nodes that
		// follow, since 32767 fits in float's 24 significant bits.
		return ExecutionContextExtensions.ReadValue<short>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(short), typeof(long))]
public class Cast_short_To_long : ValueCast<short, long>
{
	protected override long Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<short>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(short), typeof(float))]
public class Cast_short_To_float : ValueCast<short, float>
{
	protected override float Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<short>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(short), typeof(double))]
public class Cast_short_To_double : ValueCast<short, double>
{
	protected override double Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<short>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(short), typeof(decimal))]
public class Cast_short_To_decimal : ValueCast<short, decimal>
{
	protected override decimal Compute(ExecutionContext context)
	{
		// decimal holds every short exactly.
		return (decimal)ExecutionContextExtensions.ReadValue<short>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(short), typeof(char))]
public class Cast_short_To_char : ValueCast<short, char>
{
	protected override char Compute(ExecutionContext context)
	{
		// Reinterprets the 16 bits as a code unit: -1 becomes 65535.
		return (char)ExecutionContextExtensions.ReadValue<short>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(int), typeof(byte))]
public class Cast_int_To_byte : ValueCast<int, byte>
{
	protected override byte Compute(ExecutionContext context)
	{
		// Low 8 bits: 256 becomes 0 and -1 becomes 255.
		return (byte)ExecutionContextExtensions.ReadValue<int>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(int), typeof(ushort))]
public class Cast_int_To_ushort : ValueCast<int, ushort>
{
	protected override ushort Compute(ExecutionContext context)
	{
		// Low 16 bits: 70000 becomes 70000 - 65536 = 4464.
		return (ushort)ExecutionContextExtensions.ReadValue<int>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(int), typeof(uint))]
public class Cast_int_To_uint : ValueCast<int, uint>
{
	protected override uint Compute(ExecutionContext context)
	{
		// The same 32 bits read as unsigned: -1 becomes 4294967295.
		return (uint)ExecutionContextExtensions.ReadValue<int>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(int), typeof(ulong))]
public class Cast_int_To_ulong : ValueCast<int, ulong>
{
	protected override ulong Compute(ExecutionContext context)
	{
		// Sign-extended to 64 bits first, so -1 becomes 18446744073709551615 rather than
		// 4294967295.
		return (ulong)ExecutionContextExtensions.ReadValue<int>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(int), typeof(sbyte))]
public class Cast_int_To_sbyte : ValueCast<int, sbyte>
{
	protected override sbyte Compute(ExecutionContext context)
	{
		// Low 8 bits read as signed: 128 becomes -128 and 255 becomes -1.
		return (sbyte)ExecutionContextExtensions.ReadValue<int>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(int), typeof(short))]
public class Cast_int_To_short : ValueCast<int, short>
{
	protected override short Compute(ExecutionContext context)
	{
		// Low 16 bits read as signed: 32768 becomes -32768.
		return (short)ExecutionContextExtensions.ReadValue<int>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(int), typeof(long))]
public class Cast_int_To_long : ValueCast<int, long>
{
	protected override long Compute(ExecutionContext context)
	{
		// Implicit widening, exact for every int.
		return ExecutionContextExtensions.ReadValue<int>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(int), typeof(float))]
public class Cast_int_To_float : ValueCast<int, float>
{
	protected override float Compute(ExecutionContext context)
	{
		// The conversion is implicit, yet inputs beyond 2 to the 24th round: 16777217 becomes
		// 16777216 and int.MaxValue becomes 2147483648.
		return ExecutionContextExtensions.ReadValue<int>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(int), typeof(double))]
public class Cast_int_To_double : ValueCast<int, double>
{
	protected override double Compute(ExecutionContext context)
	{
		// double holds every int exactly.
		return ExecutionContextExtensions.ReadValue<int>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(int), typeof(decimal))]
public class Cast_int_To_decimal : ValueCast<int, decimal>
{
	protected override decimal Compute(ExecutionContext context)
	{
		// Implicit conversion that is exact for every int.
		return ExecutionContextExtensions.ReadValue<int>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(int), typeof(char))]
public class Cast_int_To_char : ValueCast<int, char>
{
	protected override char Compute(ExecutionContext context)
	{
		// Low 16 bits as a code unit: 65601 becomes 65, the letter A, and -1 becomes 65535.
		return (char)ExecutionContextExtensions.ReadValue<int>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(long), typeof(byte))]
public class Cast_long_To_byte : ValueCast<long, byte>
{
	protected override byte Compute(ExecutionContext context)
	{
		// Low 8 bits: 511 becomes 255.
		return (byte)ExecutionContextExtensions.ReadValue<long>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(long), typeof(ushort))]
public class Cast_long_To_ushort : ValueCast<long, ushort>
{
	protected override ushort Compute(ExecutionContext context)
	{
		// Low 16 bits: -1 becomes 65535.
		return (ushort)ExecutionContextExtensions.ReadValue<long>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(long), typeof(uint))]
public class Cast_long_To_uint : ValueCast<long, uint>
{
	protected override uint Compute(ExecutionContext context)
	{
		// Low 32 bits: 4294967296 becomes 0 and -1 becomes 4294967295.
		return (uint)ExecutionContextExtensions.ReadValue<long>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(long), typeof(ulong))]
public class Cast_long_To_ulong : ValueCast<long, ulong>
{
	protected override ulong Compute(ExecutionContext context)
	{
		// The bits are reinterpreted as unsigned: -1 becomes ulong.MaxValue.
		return (ulong)ExecutionContextExtensions.ReadValue<long>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(long), typeof(sbyte))]
public class Cast_long_To_sbyte : ValueCast<long, sbyte>
{
	protected override sbyte Compute(ExecutionContext context)
	{
		// Low 8 bits read as signed: 384 becomes -128.
		return (sbyte)ExecutionContextExtensions.ReadValue<long>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(long), typeof(short))]
public class Cast_long_To_short : ValueCast<long, short>
{
	protected override short Compute(ExecutionContext context)
	{
		// Low 16 bits read as signed: 98304 becomes -32768.
		return (short)ExecutionContextExtensions.ReadValue<long>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(long), typeof(int))]
public class Cast_long_To_int : ValueCast<long, int>
{
	protected override int Compute(ExecutionContext context)
	{
		// Drops the upper 32 bits: 2147483648 becomes -2147483648 and 4294967296 becomes 0.
		return (int)ExecutionContextExtensions.ReadValue<long>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(long), typeof(float))]
public class Cast_long_To_float : ValueCast<long, float>
{
	protected override float Compute(ExecutionContext context)
	{
		// Implicit, but the value rounds to 24 significant bits, so large values lose their low
		// digits.
		return ExecutionContextExtensions.ReadValue<long>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(long), typeof(double))]
public class Cast_long_To_double : ValueCast<long, double>
{
	protected override double Compute(ExecutionContext context)
	{
		// Implicit, but above 2 to the 53rd power values round: 9007199254740993 becomes
		// 9007199254740992.
		return ExecutionContextExtensions.ReadValue<long>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(long), typeof(decimal))]
public class Cast_long_To_decimal : ValueCast<long, decimal>
{
	protected override decimal Compute(ExecutionContext context)
	{
		// decimal covers the whole long range exactly.
		return (decimal)ExecutionContextExtensions.ReadValue<long>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(long), typeof(char))]
public class Cast_long_To_char : ValueCast<long, char>
{
	protected override char Compute(ExecutionContext context)
	{
		// Low 16 bits as a UTF-16 code unit: 65601 becomes 65.
		return (char)ExecutionContextExtensions.ReadValue<long>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float), typeof(byte))]
public class Cast_float_To_byte : ValueCast<float, byte>
{
	protected override byte Compute(ExecutionContext context)
	{
		// Truncates toward zero: 3.9 becomes 3 and -0.5 becomes 0. For NaN, infinities or results
		// outside 0 to 255, C# leaves the unchecked result unspecified, so it may differ between
		// runtimes.
		return (byte)ExecutionContextExtensions.ReadValue<float>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float), typeof(ushort))]
public class Cast_float_To_ushort : ValueCast<float, ushort>
{
	protected override ushort Compute(ExecutionContext context)
	{
		// Truncates toward zero, so 1.99 gives 1; NaN and out-of-range inputs give an unspecified
		// value.
		return (ushort)ExecutionContextExtensions.ReadValue<float>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float), typeof(uint))]
public class Cast_float_To_uint : ValueCast<float, uint>
{
	protected override uint Compute(ExecutionContext context)
	{
		// Truncates toward zero; any input whose truncated value falls outside the uint range,
		// such as -1, gives an unspecified result.
		return (uint)ExecutionContextExtensions.ReadValue<float>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float), typeof(ulong))]
public class Cast_float_To_ulong : ValueCast<float, ulong>
{
	protected override ulong Compute(ExecutionContext context)
	{
		// Truncates toward zero, so 2.5 gives 2; out-of-range inputs such as -1, and NaN, give an
		// unspecified result.
		return (ulong)ExecutionContextExtensions.ReadValue<float>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float), typeof(sbyte))]
public class Cast_float_To_sbyte : ValueCast<float, sbyte>
{
	protected override sbyte Compute(ExecutionContext context)
	{
		// -3.7 truncates to -3; results outside -128 to 127 are unspecified.
		return (sbyte)ExecutionContextExtensions.ReadValue<float>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float), typeof(short))]
public class Cast_float_To_short : ValueCast<float, short>
{
	protected override short Compute(ExecutionContext context)
	{
		// 32767.5 truncates to 32767; 32768 and above lies outside the short range and gives an
		// unspecified value.
		return (short)ExecutionContextExtensions.ReadValue<float>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float), typeof(int))]
[FeatureUpgradeReplacement("NetCore", 0, typeof(Legacy_Cast_float_To_int))]
public class Cast_float_To_int : ValueCast<float, int>
{
	protected override int Compute(ExecutionContext context)
	{
		// Truncates toward zero, so -2.9 gives -2; NaN, infinities and values beyond the int range
		// give an unspecified value.
		return (int)ExecutionContextExtensions.ReadValue<float>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float), typeof(long))]
public class Cast_float_To_long : ValueCast<float, long>
{
	protected override long Compute(ExecutionContext context)
	{
		// 1e10 is exact in float and comes out as 10000000000; any fraction is truncated toward
		// zero.
		return (long)ExecutionContextExtensions.ReadValue<float>(0, context);
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float), typeof(double))]
public class Cast_float_To_double : ValueCast<float, double>
{
	protected override double Compute(ExecutionContext context)
	{
		// Widening is exact, but the float's own rounding becomes visible: 0.1f becomes
		// 0.100000001490116...
		return ExecutionContextExtensions.ReadValue<float>(0, context);
	}
}
