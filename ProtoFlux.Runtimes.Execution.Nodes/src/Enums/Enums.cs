/*
 * Defines graph nodes that convert enum values to and from the integer types ushort, uint, ulong,
 * sbyte, short, int and long, each node reading its inputs through ValueArgument.Evaluate inside
 * Compute. The plain nodes cast directly and use IsValidGenericType to accept only enums whose
 * underlying type matches the number type exactly, because their casts fail at runtime on any
 * other width. Each plain node names a Try counterpart through FeatureUpgradeReplacement. The Try
 * nodes accept any enum, convert through EnumsNET with a range check, and return the FailValue
 * input when the conversion throws. Several classes share one NodeOverload name and differ only in
 * the numeric type they handle.
 */
using Elements.Data;
using System;
using System.Globalization;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using EnumsNET;

namespace ProtoFlux.Runtimes.Execution.Nodes.Enums;

/// <summary>
/// Converts a ushort to E without checking the value, so a number with no defined member still
/// becomes an enum value.
/// </summary>
[NodeCategory("Enums")]
[NodeOverload("Core.NumberToEnum")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryUshortToEnum<>))]
public class UshortToEnum<E>  : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
{
	public ValueArgument<ushort> Value;

	/// <summary>
	/// The exact underlying-type check is needed because Compute unboxes. Unboxing a boxed ushort
	/// as an int-backed enum throws InvalidCastException, so only ushort-backed enums are allowed.
	/// </summary>
	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum && System.Enum.GetUnderlyingType(typeof(E)) == typeof(ushort);
		}
	}

	protected override E Compute(ExecutionContext context)
	{
		// Boxing and then unboxing as E works because the runtime lets a boxed ushort unbox as an
		// enum with ushort as its underlying type. No range or membership check is made: an input
		// of 7 gives (E)7 even if E has no member 7.
		return (E)(object)Value.Evaluate(context);
	}
}


/// <summary>
/// Unlike the plain nodes, this accepts an enum of any underlying width, so a mismatch in size is
/// handled at runtime by range checking instead of by restricting the type.
/// </summary>
[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.TryEnumToNumber")]
public class TryEnumToUshort<E> : ValueFunctionNode<ExecutionContext, ushort> where E : unmanaged, Enum
{
	public ValueArgument<E> Value;
	public ValueArgument<ushort> FailValue;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum;
		}
	}

	protected override ushort Compute(ExecutionContext context)
	{
		// Value is evaluated before the try block, so an exception raised while evaluating the
		// input propagates and is not turned into FailValue.
		E enumValue = Value.Evaluate(context);
		try {
			// EnumsNET reads the underlying value and throws when it does not fit in a ushort. For
			// example, an int-backed value of -1 or 70000 lands in the catch and yields FailValue,
			// while 500 is returned unchanged.
			return EnumsNET.Enums.ToUInt16(enumValue);
		} catch (Exception ) {
			// FailValue is only evaluated on this path, so a successful conversion never evaluates
			// it.
			return FailValue.Evaluate(context);
		}
	}
}

[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.TryNumberToEnum")]
public class TryUshortToEnum<E>  : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
{
	public ValueArgument<ushort> Value;
	public ValueArgument<E> FailValue;
	/// <summary>
	/// When this is true, numbers that fit the enum's range but match no declared member are also
	/// rejected.
	/// </summary>
	public ValueArgument<bool> OnlyDefined;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum;
		}
	}

	protected override E Compute(ExecutionContext context)
	{
		// Both inputs are read before the try block, so only failures from the conversion itself
		// fall back to FailValue.
		ushort num = Value.Evaluate(context);
		bool enumValidation = OnlyDefined.Evaluate(context);
		try {
			// Two failures are handled. If E is byte-backed and num is 300, the value does not
			// fit, and the OverflowException gives FailValue. If num is 3 with OnlyDefined true
			// and E has no member 3, the ArgumentException gives FailValue. With OnlyDefined
			// false, 3 is returned as (E)3.
			return EnumsNET.Enums.ToObject<E>(num, enumValidation ? EnumValidation.IsDefined : EnumValidation.None);
		} catch (ArgumentException) {
			return FailValue.Evaluate(context);
		} catch (OverflowException) {
			return FailValue.Evaluate(context);
		}
	}
}

[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.EnumToNumber")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryEnumToUint<>))]
public class EnumToUint<E> : ValueFunctionNode<ExecutionContext, uint> where E : unmanaged, Enum
{
	public ValueArgument<E> Value;

	public static bool IsValidGenericType {
		get {
			// Restricting to uint-backed enums means the IConvertible conversion in Compute only
			// ever copies a uint, so it cannot overflow.
			return typeof(E).IsEnum && System.Enum.GetUnderlyingType(typeof(E)) == typeof(uint);
		}
	}

	protected override uint Compute(ExecutionContext context)
	{
		// The enum is boxed to reach its IConvertible implementation, which converts the
		// underlying value. The invariant culture only fills the provider parameter that the
		// interface method requires.
		return ((IConvertible)Value.Evaluate(context)).ToUInt32(CultureInfo.InvariantCulture);
	}
}


[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.NumberToEnum")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryUintToEnum<>))]
public class UintToEnum<E>  : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
{
	public ValueArgument<uint> Value;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum && System.Enum.GetUnderlyingType(typeof(E)) == typeof(uint);
		}
	}

	protected override E Compute(ExecutionContext context)
	{
		// The same unboxing rule as UshortToEnum applies: IsValidGenericType must hold, or the
		// cast throws InvalidCastException.
		return (E)(object)Value.Evaluate(context);
	}
}


[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.TryEnumToNumber")]
public class TryEnumToUint<E> : ValueFunctionNode<ExecutionContext, uint> where E : unmanaged, Enum
{
	public ValueArgument<E> Value;
	public ValueArgument<uint> FailValue;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum;
		}
	}

	protected override uint Compute(ExecutionContext context)
	{
		E enumValue = Value.Evaluate(context);
		try {
			// A negative value from an int-backed enum, such as -5, cannot be represented as uint,
			// so the conversion throws and FailValue is returned.
			return EnumsNET.Enums.ToUInt32(enumValue);
		} catch (Exception ) {
			return FailValue.Evaluate(context);
		}
	}
}

[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.TryNumberToEnum")]
public class TryUintToEnum<E>  : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
{
	public ValueArgument<uint> Value;
	public ValueArgument<E> FailValue;
	public ValueArgument<bool> OnlyDefined;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum;
		}
	}

	protected override E Compute(ExecutionContext context)
	{
		uint num = Value.Evaluate(context);
		bool enumValidation = OnlyDefined.Evaluate(context);
		try {
			// A uint input above the range of E fails here. For example, 70000 into a short-backed
			// enum throws OverflowException and yields FailValue.
			return EnumsNET.Enums.ToObject<E>(num, enumValidation ? EnumValidation.IsDefined : EnumValidation.None);
		} catch (ArgumentException) {
			return FailValue.Evaluate(context);
		} catch (OverflowException) {
			return FailValue.Evaluate(context);
		}
	}
}

[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.EnumToNumber")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryEnumToUlong<>))]
public class EnumToUlong<E> : ValueFunctionNode<ExecutionContext, ulong> where E : unmanaged, Enum
{
	public ValueArgument<E> Value;

	public static bool IsValidGenericType {
		get {
			// Only ulong-backed enums pass, so ToUInt64 in Compute receives a value that always
			// fits.
			return typeof(E).IsEnum && System.Enum.GetUnderlyingType(typeof(E)) == typeof(ulong);
		}
	}

	protected override ulong Compute(ExecutionContext context)
	{
		return ((IConvertible)Value.Evaluate(context)).ToUInt64(CultureInfo.InvariantCulture);
	}
}


[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.NumberToEnum")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryUlongToEnum<>))]
public class UlongToEnum<E>  : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
{
	public ValueArgument<ulong> Value;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum && System.Enum.GetUnderlyingType(typeof(E)) == typeof(ulong);
		}
	}

	protected override E Compute(ExecutionContext context)
	{
		// Any ulong is accepted without a membership check. This includes values above
		// long.MaxValue, which are valid for ulong-backed enums.
		return (E)(object)Value.Evaluate(context);
	}
}


[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.TryEnumToNumber")]
public class TryEnumToUlong<E> : ValueFunctionNode<ExecutionContext, ulong> where E : unmanaged, Enum
{
	public ValueArgument<E> Value;
	public ValueArgument<ulong> FailValue;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum;
		}
	}

	protected override ulong Compute(ExecutionContext context)
	{
		E enumValue = Value.Evaluate(context);
		try {
			// Signed enums with negative values fail here. For example, a long-backed -1 has no
			// ulong form, so the catch returns FailValue.
			return EnumsNET.Enums.ToUInt64(enumValue);
		} catch (Exception ) {
			return FailValue.Evaluate(context);
		}
	}
}

[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.TryNumberToEnum")]
public class TryUlongToEnum<E>  : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
{
	public ValueArgument<ulong> Value;
	public ValueArgument<E> FailValue;
	public ValueArgument<bool> OnlyDefined;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum;
		}
	}

	protected override E Compute(ExecutionContext context)
	{
		ulong num = Value.Evaluate(context);
		bool enumValidation = OnlyDefined.Evaluate(context);
		try {
			// With a ulong input, any value larger than the maximum of E's underlying type
			// overflows. For example, 5000000000 into an int-backed enum returns FailValue.
			return EnumsNET.Enums.ToObject<E>(num, enumValidation ? EnumValidation.IsDefined : EnumValidation.None);
		} catch (ArgumentException) {
			return FailValue.Evaluate(context);
		} catch (OverflowException) {
			return FailValue.Evaluate(context);
		}
	}
}

[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.EnumToNumber")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryEnumToSbyte<>))]
public class EnumToSbyte<E> : ValueFunctionNode<ExecutionContext, sbyte> where E : unmanaged, Enum
{
	public ValueArgument<E> Value;

	public static bool IsValidGenericType {
		get {
			// An sbyte-backed enum is required, so the ToSByte call below never sees a value
			// outside -128 to 127.
			return typeof(E).IsEnum && System.Enum.GetUnderlyingType(typeof(E)) == typeof(sbyte);
		}
	}

	protected override sbyte Compute(ExecutionContext context)
	{
		return ((IConvertible)Value.Evaluate(context)).ToSByte(CultureInfo.InvariantCulture);
	}
}


[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.NumberToEnum")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TrySbyteToEnum<>))]
public class SbyteToEnum<E>  : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
{
	public ValueArgument<sbyte> Value;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum && System.Enum.GetUnderlyingType(typeof(E)) == typeof(sbyte);
		}
	}

	protected override E Compute(ExecutionContext context)
	{
		// Unboxing as E succeeds only for sbyte-backed enums. Negative inputs such as -3 are kept
		// as (E)(-3).
		return (E)(object)Value.Evaluate(context);
	}
}


[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.TryEnumToNumber")]
public class TryEnumToSbyte<E> : ValueFunctionNode<ExecutionContext, sbyte> where E : unmanaged, Enum
{
	public ValueArgument<E> Value;
	public ValueArgument<sbyte> FailValue;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum;
		}
	}

	protected override sbyte Compute(ExecutionContext context)
	{
		E enumValue = Value.Evaluate(context);
		try {
			// A byte-backed value of 200 exceeds sbyte's maximum of 127, so the conversion throws
			// and FailValue is returned.
			return EnumsNET.Enums.ToSByte(enumValue);
		} catch (Exception ) {
			return FailValue.Evaluate(context);
		}
	}
}

[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.TryNumberToEnum")]
public class TrySbyteToEnum<E>  : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
{
	public ValueArgument<sbyte> Value;
	public ValueArgument<E> FailValue;
	public ValueArgument<bool> OnlyDefined;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum;
		}
	}

	protected override E Compute(ExecutionContext context)
	{
		sbyte num = Value.Evaluate(context);
		bool enumValidation = OnlyDefined.Evaluate(context);
		try {
			// A negative sbyte cannot be stored in an enum with an unsigned underlying type. For
			// example, -1 into a uint-backed enum overflows and gives FailValue.
			return EnumsNET.Enums.ToObject<E>(num, enumValidation ? EnumValidation.IsDefined : EnumValidation.None);
		} catch (ArgumentException) {
			return FailValue.Evaluate(context);
		} catch (OverflowException) {
			return FailValue.Evaluate(context);
		}
	}
}

[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.EnumToNumber")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryEnumToShort<>))]
public class EnumToShort<E> : ValueFunctionNode<ExecutionContext, short> where E : unmanaged, Enum
{
	public ValueArgument<E> Value;

	public static bool IsValidGenericType {
		get {
			// A short-backed enum is required, which keeps ToInt16 below within range.
			return typeof(E).IsEnum && System.Enum.GetUnderlyingType(typeof(E)) == typeof(short);
		}
	}

	protected override short Compute(ExecutionContext context)
	{
		return ((IConvertible)Value.Evaluate(context)).ToInt16(CultureInfo.InvariantCulture);
	}
}


[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.NumberToEnum")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryShortToEnum<>))]
public class ShortToEnum<E>  : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
{
	public ValueArgument<short> Value;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum && System.Enum.GetUnderlyingType(typeof(E)) == typeof(short);
		}
	}

	protected override E Compute(ExecutionContext context)
	{
		// Any short value is reinterpreted as E without checking whether a member with that value
		// is declared.
		return (E)(object)Value.Evaluate(context);
	}
}


[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.TryEnumToNumber")]
public class TryEnumToShort<E> : ValueFunctionNode<ExecutionContext, short> where E : unmanaged, Enum
{
	public ValueArgument<E> Value;
	public ValueArgument<short> FailValue;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum;
		}
	}

	protected override short Compute(ExecutionContext context)
	{
		E enumValue = Value.Evaluate(context);
		try {
			// Values outside -32768 to 32767 fail. For example, an int-backed 40000 returns
			// FailValue.
			return EnumsNET.Enums.ToInt16(enumValue);
		} catch (Exception ) {
			return FailValue.Evaluate(context);
		}
	}
}

[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.TryNumberToEnum")]
public class TryShortToEnum<E>  : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
{
	public ValueArgument<short> Value;
	public ValueArgument<E> FailValue;
	public ValueArgument<bool> OnlyDefined;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum;
		}
	}

	protected override E Compute(ExecutionContext context)
	{
		short num = Value.Evaluate(context);
		bool enumValidation = OnlyDefined.Evaluate(context);
		try {
			// A short input of -200 into a byte-backed enum is below zero and overflows. A value
			// such as 100 that fits but matches no member fails only when OnlyDefined is true.
			return EnumsNET.Enums.ToObject<E>(num, enumValidation ? EnumValidation.IsDefined : EnumValidation.None);
		} catch (ArgumentException) {
			return FailValue.Evaluate(context);
		} catch (OverflowException) {
			return FailValue.Evaluate(context);
		}
	}
}

[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.EnumToNumber")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryEnumToInt<>))]
public class EnumToInt<E> : ValueFunctionNode<ExecutionContext, int> where E : unmanaged, Enum
{
	public ValueArgument<E> Value;

	public static bool IsValidGenericType {
		get {
			// An int-backed enum is required. This is the default underlying type for C# enums
			// that do not declare one.
			return typeof(E).IsEnum && System.Enum.GetUnderlyingType(typeof(E)) == typeof(int);
		}
	}

	protected override int Compute(ExecutionContext context)
	{
		return ((IConvertible)Value.Evaluate(context)).ToInt32(CultureInfo.InvariantCulture);
	}
}


[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.NumberToEnum")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryIntToEnum<>))]
public class IntToEnum<E>  : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
{
	public ValueArgument<int> Value;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum && System.Enum.GetUnderlyingType(typeof(E)) == typeof(int);
		}
	}

	protected override E Compute(ExecutionContext context)
	{
		// Unboxing as E needs E to be int-backed. Undefined numbers pass through unchanged.
		return (E)(object)Value.Evaluate(context);
	}
}


[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.TryEnumToNumber")]
public class TryEnumToInt<E> : ValueFunctionNode<ExecutionContext, int> where E : unmanaged, Enum
{
	public ValueArgument<E> Value;
	public ValueArgument<int> FailValue;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum;
		}
	}

	protected override int Compute(ExecutionContext context)
	{
		E enumValue = Value.Evaluate(context);
		try {
			// A uint-backed value above int.MaxValue, such as 3000000000, does not fit, so
			// FailValue is returned.
			return EnumsNET.Enums.ToInt32(enumValue);
		} catch (Exception ) {
			return FailValue.Evaluate(context);
		}
	}
}

[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.TryNumberToEnum")]
public class TryIntToEnum<E>  : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
{
	public ValueArgument<int> Value;
	public ValueArgument<E> FailValue;
	public ValueArgument<bool> OnlyDefined;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum;
		}
	}

	protected override E Compute(ExecutionContext context)
	{
		int num = Value.Evaluate(context);
		bool enumValidation = OnlyDefined.Evaluate(context);
		try {
			// An int input of 300 into a byte-backed enum, or -1 into any unsigned-backed enum,
			// throws OverflowException and falls back to FailValue.
			return EnumsNET.Enums.ToObject<E>(num, enumValidation ? EnumValidation.IsDefined : EnumValidation.None);
		} catch (ArgumentException) {
			return FailValue.Evaluate(context);
		} catch (OverflowException) {
			return FailValue.Evaluate(context);
		}
	}
}

[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.EnumToNumber")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryEnumToLong<>))]
public class EnumToLong<E> : ValueFunctionNode<ExecutionContext, long> where E : unmanaged, Enum
{
	public ValueArgument<E> Value;

	public static bool IsValidGenericType {
		get {
			// Only long-backed enums pass. With this check, ToInt64 below copies the value
			// unchanged.
			return typeof(E).IsEnum && System.Enum.GetUnderlyingType(typeof(E)) == typeof(long);
		}
	}

	protected override long Compute(ExecutionContext context)
	{
		return ((IConvertible)Value.Evaluate(context)).ToInt64(CultureInfo.InvariantCulture);
	}
}


[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.NumberToEnum")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryLongToEnum<>))]
public class LongToEnum<E>  : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
{
	public ValueArgument<long> Value;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum && System.Enum.GetUnderlyingType(typeof(E)) == typeof(long);
		}
	}

	protected override E Compute(ExecutionContext context)
	{
		// The cast is valid only for long-backed enums and performs no range or membership check.
		return (E)(object)Value.Evaluate(context);
	}
}


[NodeCategory("Enums")]
[NodeOverloadAttribute("Core.TryEnumToNumber")]
public class TryEnumToLong<E> : ValueFunctionNode<ExecutionContext, long> where E : unmanaged, Enum
{
	public ValueArgument<E> Value;
	public ValueArgument<long> FailValue;

	public static bool IsValidGenericType {
		get {
			return typeof(E).IsEnum;
		}
	}

	protected override long Compute(ExecutionContext context)
	{
		E enumValue = Value.Evaluate(context);
		try {
			// Every signed or narrower unsigned enum value fits in a long. Only a ulong-backed
			// value above long.MaxValue throws, and that returns FailValue.
			return EnumsNET.Enums.ToInt64(enumValue);
		} catch (Exception ) {
			return FailValue.Evaluate(context);
		}
	}
}
