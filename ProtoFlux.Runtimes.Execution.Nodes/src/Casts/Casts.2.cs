/*
 * Defines ProtoFlux conversion nodes that turn one vector value into another with a different
 * element type or number of components. Each class pairs a ValueCast attribute that names its
 * source and target types with a ValueCast<TIn, TOut> base. Its Compute override reads the value
 * connected to Input from the ExecutionContext and returns it converted. Where the target cannot
 * hold every source value the code writes an explicit cast, and otherwise it relies on an implicit
 * conversion, so the per-component behavior comes from the Elements.Core vector operators. The
 * classes share no state and can be evaluated in any order.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

/// <summary>
/// Explicit because int components may be negative and ulong has no negative range; how such values
/// are mapped is left to the int2 to ulong2 operator.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(int2), typeof(ulong2))]
public class Cast_int2_To_ulong2 : ValueCast<int2, ulong2>
{
	protected override ulong2 Compute(ExecutionContext context)
	{
		return (ulong2)context.ReadValue<int2>(Input);
	}
}
/// <summary>
/// Narrowing: the int range exceeds sbyte's -128..127, so the cast must be written out, and the
/// same holds for short2 below.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(int2), typeof(sbyte2))]
public class Cast_int2_To_sbyte2 : ValueCast<int2, sbyte2>
{
	protected override sbyte2 Compute(ExecutionContext context)
	{
		return (sbyte2)context.ReadValue<int2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(int2), typeof(short2))]
public class Cast_int2_To_short2 : ValueCast<int2, short2>
{
	protected override short2 Compute(ExecutionContext context)
	{
		return (short2)context.ReadValue<int2>(Input);
	}
}
/// <summary>
/// No cast is written here, so the vector types must provide an implicit int2 to long2 conversion;
/// every int fits in a long.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(int2), typeof(long2))]
public class Cast_int2_To_long2 : ValueCast<int2, long2>
{
	protected override long2 Compute(ExecutionContext context)
	{
		return context.ReadValue<int2>(Input);
	}
}
/// <summary>
/// Implicit even though float has a 24-bit significand, so if each component is converted as a
/// scalar, ints above 16777216 in magnitude may round, for example 16777217 becomes 16777216.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(int2), typeof(float2))]
public class Cast_int2_To_float2 : ValueCast<int2, float2>
{
	protected override float2 Compute(ExecutionContext context)
	{
		return context.ReadValue<int2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(int2), typeof(double2))]
public class Cast_int2_To_double2 : ValueCast<int2, double2>
{
	protected override double2 Compute(ExecutionContext context)
	{
		return context.ReadValue<int2>(Input);
	}
}
/// <summary>
/// Adds a component through an implicit operator; the value given to the third component is decided
/// by that operator.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(int2), typeof(int3))]
public class Cast_int2_To_int3 : ValueCast<int2, int3>
{
	protected override int3 Compute(ExecutionContext context)
	{
		return context.ReadValue<int2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(int2), typeof(int4))]
public class Cast_int2_To_int4 : ValueCast<int2, int4>
{
	protected override int4 Compute(ExecutionContext context)
	{
		return context.ReadValue<int2>(Input);
	}
}
/// <summary>
/// long2 sources narrow to each smaller integer vector below with explicit casts, and each relies
/// on its Elements.Core operator for out-of-range components.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(long2), typeof(byte2))]
public class Cast_long2_To_byte2 : ValueCast<long2, byte2>
{
	protected override byte2 Compute(ExecutionContext context)
	{
		return (byte2)context.ReadValue<long2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(long2), typeof(ushort2))]
public class Cast_long2_To_ushort2 : ValueCast<long2, ushort2>
{
	protected override ushort2 Compute(ExecutionContext context)
	{
		return (ushort2)context.ReadValue<long2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(long2), typeof(uint2))]
public class Cast_long2_To_uint2 : ValueCast<long2, uint2>
{
	protected override uint2 Compute(ExecutionContext context)
	{
		return (uint2)context.ReadValue<long2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(long2), typeof(ulong2))]
public class Cast_long2_To_ulong2 : ValueCast<long2, ulong2>
{
	protected override ulong2 Compute(ExecutionContext context)
	{
		return (ulong2)context.ReadValue<long2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(long2), typeof(sbyte2))]
public class Cast_long2_To_sbyte2 : ValueCast<long2, sbyte2>
{
	protected override sbyte2 Compute(ExecutionContext context)
	{
		return (sbyte2)context.ReadValue<long2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(long2), typeof(short2))]
public class Cast_long2_To_short2 : ValueCast<long2, short2>
{
	protected override short2 Compute(ExecutionContext context)
	{
		return (short2)context.ReadValue<long2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(long2), typeof(int2))]
public class Cast_long2_To_int2 : ValueCast<long2, int2>
{
	protected override int2 Compute(ExecutionContext context)
	{
		return (int2)context.ReadValue<long2>(Input);
	}
}
/// <summary>
/// long to float and double are implicit, as with C# scalars, but if components are converted one
/// by one, a long above 2^53 (9007199254740992) is not always exact even in double, for example
/// 2^53 + 1.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(long2), typeof(float2))]
public class Cast_long2_To_float2 : ValueCast<long2, float2>
{
	protected override float2 Compute(ExecutionContext context)
	{
		return context.ReadValue<long2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(long2), typeof(double2))]
public class Cast_long2_To_double2 : ValueCast<long2, double2>
{
	protected override double2 Compute(ExecutionContext context)
	{
		return context.ReadValue<long2>(Input);
	}
}
/// <summary>
/// Widening from two to three components keeps the same element type, so it can be implicit; long4
/// below does the same.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(long2), typeof(long3))]
public class Cast_long2_To_long3 : ValueCast<long2, long3>
{
	protected override long3 Compute(ExecutionContext context)
	{
		return context.ReadValue<long2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(long2), typeof(long4))]
public class Cast_long2_To_long4 : ValueCast<long2, long4>
{
	protected override long4 Compute(ExecutionContext context)
	{
		return context.ReadValue<long2>(Input);
	}
}
/// <summary>
/// Float sources need explicit casts to every integer vector because fractional, out-of-range and
/// non-finite components have no exact integer form.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(float2), typeof(byte2))]
public class Cast_float2_To_byte2 : ValueCast<float2, byte2>
{
	protected override byte2 Compute(ExecutionContext context)
	{
		return (byte2)context.ReadValue<float2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(float2), typeof(ushort2))]
public class Cast_float2_To_ushort2 : ValueCast<float2, ushort2>
{
	protected override ushort2 Compute(ExecutionContext context)
	{
		return (ushort2)context.ReadValue<float2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(float2), typeof(uint2))]
public class Cast_float2_To_uint2 : ValueCast<float2, uint2>
{
	protected override uint2 Compute(ExecutionContext context)
	{
		return (uint2)context.ReadValue<float2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(float2), typeof(ulong2))]
public class Cast_float2_To_ulong2 : ValueCast<float2, ulong2>
{
	protected override ulong2 Compute(ExecutionContext context)
	{
		return (ulong2)context.ReadValue<float2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(float2), typeof(sbyte2))]
public class Cast_float2_To_sbyte2 : ValueCast<float2, sbyte2>
{
	protected override sbyte2 Compute(ExecutionContext context)
	{
		return (sbyte2)context.ReadValue<float2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(float2), typeof(short2))]
public class Cast_float2_To_short2 : ValueCast<float2, short2>
{
	protected override short2 Compute(ExecutionContext context)
	{
		return (short2)context.ReadValue<float2>(Input);
	}
}
/// <summary>
/// The FeatureUpgradeReplacement attribute ties this node to Legacy_Cast_float2_To_int2 under the
/// "NetCore" key with 0; Compute itself is the same explicit cast as the neighboring float casts.
/// </summary>
[FeatureUpgradeReplacement("NetCore", 0, typeof(Legacy_Cast_float2_To_int2))]
[global::ProtoFlux.Core.ValueCast(typeof(float2), typeof(int2))]
public class Cast_float2_To_int2 : ValueCast<float2, int2>
{
	protected override int2 Compute(ExecutionContext context)
	{
		return (int2)context.ReadValue<float2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(float2), typeof(long2))]
public class Cast_float2_To_long2 : ValueCast<float2, long2>
{
	protected override long2 Compute(ExecutionContext context)
	{
		return (long2)context.ReadValue<float2>(Input);
	}
}
/// <summary>
/// float to double widens, so every float value, including infinities and NaN, has a double form
/// and the conversion is implicit.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(float2), typeof(double2))]
public class Cast_float2_To_double2 : ValueCast<float2, double2>
{
	protected override double2 Compute(ExecutionContext context)
	{
		return context.ReadValue<float2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(float2), typeof(float3))]
public class Cast_float2_To_float3 : ValueCast<float2, float3>
{
	protected override float3 Compute(ExecutionContext context)
	{
		return context.ReadValue<float2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(float2), typeof(float4))]
public class Cast_float2_To_float4 : ValueCast<float2, float4>
{
	protected override float4 Compute(ExecutionContext context)
	{
		return context.ReadValue<float2>(Input);
	}
}
/// <summary>
/// double sources follow the same pattern as float2: explicit to every integer vector and, below,
/// to float2, since double values can exceed float's range or precision.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(double2), typeof(byte2))]
public class Cast_double2_To_byte2 : ValueCast<double2, byte2>
{
	protected override byte2 Compute(ExecutionContext context)
	{
		return (byte2)context.ReadValue<double2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(double2), typeof(ushort2))]
public class Cast_double2_To_ushort2 : ValueCast<double2, ushort2>
{
	protected override ushort2 Compute(ExecutionContext context)
	{
		return (ushort2)context.ReadValue<double2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(double2), typeof(uint2))]
public class Cast_double2_To_uint2 : ValueCast<double2, uint2>
{
	protected override uint2 Compute(ExecutionContext context)
	{
		return (uint2)context.ReadValue<double2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(double2), typeof(ulong2))]
public class Cast_double2_To_ulong2 : ValueCast<double2, ulong2>
{
	protected override ulong2 Compute(ExecutionContext context)
	{
		return (ulong2)context.ReadValue<double2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(double2), typeof(sbyte2))]
public class Cast_double2_To_sbyte2 : ValueCast<double2, sbyte2>
{
	protected override sbyte2 Compute(ExecutionContext context)
	{
		return (sbyte2)context.ReadValue<double2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(double2), typeof(short2))]
public class Cast_double2_To_short2 : ValueCast<double2, short2>
{
	protected override short2 Compute(ExecutionContext context)
	{
		return (short2)context.ReadValue<double2>(Input);
	}
}
/// <summary>
/// Carries the same legacy replacement attribute as the float2 to int2 cast, here naming
/// Legacy_Cast_double2_To_int2.
/// </summary>
[FeatureUpgradeReplacement("NetCore", 0, typeof(Legacy_Cast_double2_To_int2))]
[global::ProtoFlux.Core.ValueCast(typeof(double2), typeof(int2))]
public class Cast_double2_To_int2 : ValueCast<double2, int2>
{
	protected override int2 Compute(ExecutionContext context)
	{
		return (int2)context.ReadValue<double2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(double2), typeof(long2))]
public class Cast_double2_To_long2 : ValueCast<double2, long2>
{
	protected override long2 Compute(ExecutionContext context)
	{
		return (long2)context.ReadValue<double2>(Input);
	}
}
/// <summary>
/// Explicit because a double component can exceed float's largest finite value of about 3.4e38, for
/// example 1e300, or lose precision when narrowed.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(double2), typeof(float2))]
public class Cast_double2_To_float2 : ValueCast<double2, float2>
{
	protected override float2 Compute(ExecutionContext context)
	{
		return (float2)context.ReadValue<double2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(double2), typeof(double3))]
public class Cast_double2_To_double3 : ValueCast<double2, double3>
{
	protected override double3 Compute(ExecutionContext context)
	{
		return context.ReadValue<double2>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(double2), typeof(double4))]
public class Cast_double2_To_double4 : ValueCast<double2, double4>
{
	protected override double4 Compute(ExecutionContext context)
	{
		return context.ReadValue<double2>(Input);
	}
}
/// <summary>
/// Reducing the component count from three to two requires an explicit cast; how the components are
/// mapped is set by the bool3 operator.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(bool3), typeof(bool2))]
public class Cast_bool3_To_bool2 : ValueCast<bool3, bool2>
{
	protected override bool2 Compute(ExecutionContext context)
	{
		return (bool2)context.ReadValue<bool3>(Input);
	}
}
/// <summary>
/// Going to four components is implicit, and the fourth component's value comes from the bool3 to
/// bool4 operator.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(bool3), typeof(bool4))]
public class Cast_bool3_To_bool4 : ValueCast<bool3, bool4>
{
	protected override bool4 Compute(ExecutionContext context)
	{
		return context.ReadValue<bool3>(Input);
	}
}
/// <summary>
/// byte3 conversions follow the scalar rules: fewer components or a possible change of sign need an
/// explicit cast, while larger unsigned or signed element types are implicit.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(byte3), typeof(byte2))]
public class Cast_byte3_To_byte2 : ValueCast<byte3, byte2>
{
	protected override byte2 Compute(ExecutionContext context)
	{
		return (byte2)context.ReadValue<byte3>(Input);
	}
}
/// <summary>
/// ushort, uint and ulong all hold 0..255, so this and the next two conversions are implicit.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(byte3), typeof(ushort3))]
public class Cast_byte3_To_ushort3 : ValueCast<byte3, ushort3>
{
	protected override ushort3 Compute(ExecutionContext context)
	{
		return context.ReadValue<byte3>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(byte3), typeof(uint3))]
public class Cast_byte3_To_uint3 : ValueCast<byte3, uint3>
{
	protected override uint3 Compute(ExecutionContext context)
	{
		return context.ReadValue<byte3>(Input);
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(byte3), typeof(ulong3))]
public class Cast_byte3_To_ulong3 : ValueCast<byte3, ulong3>
{
	protected override ulong3 Compute(ExecutionContext context)
	{
		return context.ReadValue<byte3>(Input);
	}
}
/// <summary>
/// Explicit because byte values 128..255 lie outside sbyte's -128..127 range; the result for such
/// components depends on the operator.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(byte3), typeof(sbyte3))]
public class Cast_byte3_To_sbyte3 : ValueCast<byte3, sbyte3>
{
	protected override sbyte3 Compute(ExecutionContext context)
	{
		return (sbyte3)context.ReadValue<byte3>(Input);
	}
}
/// <summary>
/// short covers 0..255, so no cast is needed.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(byte3), typeof(short3))]
public class Cast_byte3_To_short3 : ValueCast<byte3, short3>
{
	protected override short3 Compute(ExecutionContext context)
	{
		return context.ReadValue<byte3>(Input);
	}
}
