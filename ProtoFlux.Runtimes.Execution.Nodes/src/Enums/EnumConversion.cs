/*
 * Nodes that convert between enum values and their byte or ushort numbers in the ProtoFlux
 * execution runtime. The plain nodes accept only enums whose underlying type matches, which
 * IsValidGenericType checks. They convert with no failure path, and each carries a
 * FeatureUpgradeReplacement that names a Try variant. The Try nodes accept any enum, convert
 * through EnumsNET, and return a FailValue input when the conversion throws. Every node evaluates
 * its inputs from the ExecutionContext on each Compute call and keeps no state between calls.
 */
using System;
using System.Globalization;
using Elements.Core;
using Elements.Data;
using EnumsNET;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Enums;

[NodeCategory("Enums")]
[NodeOverload("Core.EnumToNumber")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryEnumToByte<>))]
public class EnumToByte<E> : ValueFunctionNode<ExecutionContext, byte>
	where E : unmanaged, Enum
{
	public ValueArgument<E> Value;

	/// <summary>
	/// Restricts E to byte-backed enums, so the ToByte conversion in Compute can never overflow.
	/// </summary>
	public static bool IsValidGenericType
	{
		get
		{
			if (typeof(E).IsEnum)
				return Enum.GetUnderlyingType(typeof(E)) == typeof(byte);
			else
				return false;
		}
	}

	protected override byte Compute(ExecutionContext context)
	{
		// Boxes the enum to reach its IConvertible ToByte; a member whose value is 5 returns 5.
		return ((IConvertible)Value.Evaluate(context)).ToByte(CultureInfo.InvariantCulture);
	}
}

[NodeCategory("Enums")]
[NodeOverload("Core.NumberToEnum")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryByteToEnum<>))]
public class ByteToEnum<E> : ValueFunctionNode<ExecutionContext, E>
	where E : unmanaged, Enum
{
	public ValueArgument<byte> Value;

	public static bool IsValidGenericType
	{
		get
		{
			if (typeof(E).IsEnum)
				return Enum.GetUnderlyingType(typeof(E)) == typeof(byte);
			else
				return false;
		}
	}

	protected override E Compute(ExecutionContext context)
	{
		// Boxing the byte and unboxing it as E works because E's underlying type is byte. Every
		// byte passes through, so 200 yields (E)200 even when no member has that value.
		return (E)(object)Value.Evaluate(context);
	}
}

[NodeCategory("Enums")]
[NodeOverload("Core.TryEnumToNumber")]
public class TryEnumToByte<E> : ValueFunctionNode<ExecutionContext, byte>
    where E : unmanaged, Enum
{
    public ValueArgument<E> Value;

    /// <summary>
    /// Any enum is allowed here, so the underlying type may be wider than byte and the conversion
    /// can fail at run time.
    /// </summary>
    public static bool IsValidGenericType => typeof(E).IsEnum;

    /// <summary>
    /// Returned in place of a result when the conversion throws, and evaluated only on that path.
    /// </summary>
    public ValueArgument<byte> FailValue;


    protected override byte Compute(ExecutionContext context)
    {
        E value = Value.Evaluate(context);

        try
        {
            // For an int-backed enum, a value of 300 cannot fit in a byte and throws, which sends
            // control to the catch.
            return EnumsNET.Enums.ToByte(value);
        }
        catch (Exception)
        {
            return FailValue.Evaluate(context);
        }
    }
}

[NodeCategory("Enums")]
[NodeOverload("Core.TryNumberToEnum")]
public class TryByteToEnum<E> : ValueFunctionNode<ExecutionContext, E>
    where E : unmanaged, Enum
{
    public ValueArgument<byte> Value;

    public static bool IsValidGenericType => typeof(E).IsEnum;

    public ValueArgument<E> FailValue;

    /// <summary>
    /// When true, numbers with no defined member are rejected and FailValue is returned instead.
    /// </summary>
    public ValueArgument<bool> OnlyDefined;


    protected override E Compute(ExecutionContext context)
    {
        byte value = Value.Evaluate(context);
        bool onlyDefined = OnlyDefined.Evaluate(context);
        try
        {
            // EnumValidation.IsDefined makes an undefined number throw ArgumentException. A byte
            // too large for a narrower underlying type, such as 200 for sbyte, throws
            // OverflowException. Both paths end in FailValue.
            return EnumsNET.Enums.ToObject<E>(value, onlyDefined ? EnumValidation.IsDefined : EnumValidation.None);
        }
        catch (ArgumentException)
        {
            return FailValue.Evaluate(context);
        }
        catch (OverflowException)
        {
            return FailValue.Evaluate(context);
        }
    }
}


[NodeCategory("Enums")]
[NodeOverload("Core.EnumToNumber")]
[FeatureUpgradeReplacement("NetCore", 0, typeof(TryEnumToUshort<>))]
public class EnumToUshort<E> : ValueFunctionNode<ExecutionContext, ushort>
    where E : unmanaged, Enum
{
    public ValueArgument<E> Value;

    /// <summary>
    /// Same rule as the byte nodes, applied to ushort-backed enums.
    /// </summary>
    public static bool IsValidGenericType
    {
        get
        {
            if (typeof(E).IsEnum)
                return Enum.GetUnderlyingType(typeof(E)) == typeof(ushort);
            else
                return false;
        }
    }

    protected override ushort Compute(ExecutionContext context)
    {
        return ((IConvertible)Value.Evaluate(context)).ToUInt16(CultureInfo.InvariantCulture);
    }
}
