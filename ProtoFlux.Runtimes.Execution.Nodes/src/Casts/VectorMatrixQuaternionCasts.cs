/*
 * Registers one node type per supported source-to-target conversion among vectors, quaternions,
 * colors and matrices. Each class derives from ValueCast<TSource, TTarget>, and its ValueCast
 * attribute names the same two types. Every Compute reads input 0 from the ExecutionContext as the
 * source type and returns the result of the explicit conversion operator defined for those types.
 * The classes hold no fields and share no state, so each evaluation depends only on the value
 * currently at input 0. How components are rounded, clamped, dropped or padded is decided by those
 * conversion operators, not by code in this file.
 */
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

/// <summary>
/// The attribute's type pair matches the generic arguments of the base class below. Changing one
/// without the other would leave the registration and the node's real input and output types out of
/// step.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(float4), typeof(float3))]
public class Cast_float4_To_float3 : ValueCast<float4, float3>
{
	/// <summary>
	/// Runs each time the output is evaluated and caches nothing, so a changed input is reflected
	/// on the next evaluation.
	/// </summary>
	protected override float3 Compute(ExecutionContext context)
	{
		// Index 0 is the only input these nodes read, and the type argument must be the node's
		// source type for the value to be read as declared.
		float4 _value = ExecutionContextExtensions.ReadValue<float4>(0, context);
		// The result comes entirely from float4's explicit conversion to float3, so what happens
		// to the fourth component is decided by that operator.
		return (float3)_value;
	}
}

/// <summary>
/// Converts a floating-point vector to an unsigned 8-bit one. Negative, fractional, NaN or
/// over-range components are handled by the byte4 conversion operator.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(float4), typeof(byte4))]
public class Cast_float4_To_byte4 : ValueCast<float4, byte4>
{
	protected override byte4 Compute(ExecutionContext context)
	{
		float4 _value = ExecutionContextExtensions.ReadValue<float4>(0, context);
		// This node adds no clamping or rounding of its own, so a float4 input such as (300, -1,
		// 0.5, 0) reaches the operator unchanged.
		return (byte4)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float4), typeof(ushort4))]
public class Cast_float4_To_ushort4 : ValueCast<float4, ushort4>
{
	protected override ushort4 Compute(ExecutionContext context)
	{
		// Reads and converts the same way as the byte4 node, changing only the target element
		// width.
		float4 _value = ExecutionContextExtensions.ReadValue<float4>(0, context);
		return (ushort4)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float4), typeof(uint4))]
public class Cast_float4_To_uint4 : ValueCast<float4, uint4>
{
	protected override uint4 Compute(ExecutionContext context)
	{
		float4 _value = ExecutionContextExtensions.ReadValue<float4>(0, context);
		// Unsigned target: the handling of negative components depends on the uint4 conversion,
		// not on code here.
		return (uint4)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float4), typeof(ulong4))]
public class Cast_float4_To_ulong4 : ValueCast<float4, ulong4>
{
	protected override ulong4 Compute(ExecutionContext context)
	{
		float4 _value = ExecutionContextExtensions.ReadValue<float4>(0, context);
		return (ulong4)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float4), typeof(sbyte4))]
public class Cast_float4_To_sbyte4 : ValueCast<float4, sbyte4>
{
	protected override sbyte4 Compute(ExecutionContext context)
	{
		float4 _value = ExecutionContextExtensions.ReadValue<float4>(0, context);
		// Signed 8-bit target, so the range of values it can keep is narrower than for the other
		// integer targets listed here.
		return (sbyte4)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float4), typeof(short4))]
public class Cast_float4_To_short4 : ValueCast<float4, short4>
{
	protected override short4 Compute(ExecutionContext context)
	{
		float4 _value = ExecutionContextExtensions.ReadValue<float4>(0, context);
		return (short4)_value;
	}
}

/// <summary>
/// Along with its ValueCast attribute, this node carries an Elements.Data FeatureUpgradeReplacement
/// keyed "NetCore" that points to Legacy_Cast_float4_To_int4. It is one of two int4 casts marked
/// this way.
/// </summary>
[global::Elements.Data.FeatureUpgradeReplacement("NetCore", typeof(Legacy_Cast_float4_To_int4))]
[global::ProtoFlux.Core.ValueCast(typeof(float4), typeof(int4))]
public class Cast_float4_To_int4 : ValueCast<float4, int4>
{
	/// <summary>
	/// The node's body matches the other integer casts. The upgrade attribute changes only how the
	/// node type is linked to its replacement, not what Compute returns.
	/// </summary>
	protected override int4 Compute(ExecutionContext context)
	{
		float4 _value = ExecutionContextExtensions.ReadValue<float4>(0, context);
		// Whatever the int4 operator does with fractional or out-of-range floats is the node's
		// full behaviour.
		return (int4)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float4), typeof(long4))]
public class Cast_float4_To_long4 : ValueCast<float4, long4>
{
	protected override long4 Compute(ExecutionContext context)
	{
		float4 _value = ExecutionContextExtensions.ReadValue<float4>(0, context);
		return (long4)_value;
	}
}

/// <summary>
/// Changes the component type from float to double while keeping four components.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(float4), typeof(double4))]
public class Cast_float4_To_double4 : ValueCast<float4, double4>
{
	protected override double4 Compute(ExecutionContext context)
	{
		float4 _value = ExecutionContextExtensions.ReadValue<float4>(0, context);
		return (double4)_value;
	}
}

/// <summary>
/// Treats a plain four-component vector as a quaternion. Whether the result is normalized is up to
/// the floatQ conversion, since nothing here normalizes it.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(float4), typeof(floatQ))]
public class Cast_float4_To_floatQ : ValueCast<float4, floatQ>
{
	protected override floatQ Compute(ExecutionContext context)
	{
		float4 _value = ExecutionContextExtensions.ReadValue<float4>(0, context);
		// No check is made that the input is a unit quaternion, so the input reaches the cast as
		// it is.
		return (floatQ)_value;
	}
}

/// <summary>
/// Produces a color from four floats. Which component maps to which channel is set by the color
/// conversion.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(float4), typeof(color))]
public class Cast_float4_To_color : ValueCast<float4, color>
{
	protected override color Compute(ExecutionContext context)
	{
		float4 _value = ExecutionContextExtensions.ReadValue<float4>(0, context);
		return (color)_value;
	}
}

/// <summary>
/// Same source as the color node above, but the target is colorX.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(float4), typeof(colorX))]
public class Cast_float4_To_colorX : ValueCast<float4, colorX>
{
	protected override colorX Compute(ExecutionContext context)
	{
		float4 _value = ExecutionContextExtensions.ReadValue<float4>(0, context);
		// Any extra fields of colorX beyond the four components are filled by its conversion from
		// float4.
		return (colorX)_value;
	}
}

/// <summary>
/// Unlike the float4 group, this double4 group has a two-component vector target, so double4 can be
/// cast to double2 directly.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(double4), typeof(double2))]
public class Cast_double4_To_double2 : ValueCast<double4, double2>
{
	protected override double2 Compute(ExecutionContext context)
	{
		double4 _value = ExecutionContextExtensions.ReadValue<double4>(0, context);
		// Which two of the four components survive is decided by the double2 conversion operator.
		return (double2)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(double4), typeof(double3))]
public class Cast_double4_To_double3 : ValueCast<double4, double3>
{
	protected override double3 Compute(ExecutionContext context)
	{
		double4 _value = ExecutionContextExtensions.ReadValue<double4>(0, context);
		return (double3)_value;
	}
}

/// <summary>
/// The double4 integer casts follow the same targets and order as the float4 ones, with double as
/// the source component type.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(double4), typeof(byte4))]
public class Cast_double4_To_byte4 : ValueCast<double4, byte4>
{
	protected override byte4 Compute(ExecutionContext context)
	{
		double4 _value = ExecutionContextExtensions.ReadValue<double4>(0, context);
		return (byte4)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(double4), typeof(ushort4))]
public class Cast_double4_To_ushort4 : ValueCast<double4, ushort4>
{
	protected override ushort4 Compute(ExecutionContext context)
	{
		double4 _value = ExecutionContextExtensions.ReadValue<double4>(0, context);
		return (ushort4)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(double4), typeof(uint4))]
public class Cast_double4_To_uint4 : ValueCast<double4, uint4>
{
	protected override uint4 Compute(ExecutionContext context)
	{
		double4 _value = ExecutionContextExtensions.ReadValue<double4>(0, context);
		return (uint4)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(double4), typeof(ulong4))]
public class Cast_double4_To_ulong4 : ValueCast<double4, ulong4>
{
	protected override ulong4 Compute(ExecutionContext context)
	{
		double4 _value = ExecutionContextExtensions.ReadValue<double4>(0, context);
		return (ulong4)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(double4), typeof(sbyte4))]
public class Cast_double4_To_sbyte4 : ValueCast<double4, sbyte4>
{
	protected override sbyte4 Compute(ExecutionContext context)
	{
		double4 _value = ExecutionContextExtensions.ReadValue<double4>(0, context);
		return (sbyte4)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(double4), typeof(short4))]
public class Cast_double4_To_short4 : ValueCast<double4, short4>
{
	protected override short4 Compute(ExecutionContext context)
	{
		double4 _value = ExecutionContextExtensions.ReadValue<double4>(0, context);
		return (short4)_value;
	}
}

/// <summary>
/// Marked with the same "NetCore" upgrade replacement as the float4-to-int4 node, here pointing to
/// Legacy_Cast_double4_To_int4.
/// </summary>
[global::Elements.Data.FeatureUpgradeReplacement("NetCore", typeof(Legacy_Cast_double4_To_int4))]
[global::ProtoFlux.Core.ValueCast(typeof(double4), typeof(int4))]
public class Cast_double4_To_int4 : ValueCast<double4, int4>
{
	protected override int4 Compute(ExecutionContext context)
	{
		double4 _value = ExecutionContextExtensions.ReadValue<double4>(0, context);
		// Out-of-range and NaN handling for double-to-int components is decided by the int4
		// operator.
		return (int4)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(double4), typeof(long4))]
public class Cast_double4_To_long4 : ValueCast<double4, long4>
{
	protected override long4 Compute(ExecutionContext context)
	{
		double4 _value = ExecutionContextExtensions.ReadValue<double4>(0, context);
		return (long4)_value;
	}
}

/// <summary>
/// Narrows each component from double to float, so very large or very precise values may not come
/// out unchanged.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(double4), typeof(float4))]
public class Cast_double4_To_float4 : ValueCast<double4, float4>
{
	protected override float4 Compute(ExecutionContext context)
	{
		double4 _value = ExecutionContextExtensions.ReadValue<double4>(0, context);
		return (float4)_value;
	}
}

/// <summary>
/// Double-precision counterpart of the float4-to-floatQ node, and just as free of any normalization
/// here.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(double4), typeof(doubleQ))]
public class Cast_double4_To_doubleQ : ValueCast<double4, doubleQ>
{
	protected override doubleQ Compute(ExecutionContext context)
	{
		double4 _value = ExecutionContextExtensions.ReadValue<double4>(0, context);
		return (doubleQ)_value;
	}
}

/// <summary>
/// Matrix casts start here. Each float/double matrix size converts to the other precision at the
/// same size and to the other sizes at the same precision.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(float2x2), typeof(double2x2))]
public class Cast_float2x2_To_double2x2 : ValueCast<float2x2, double2x2>
{
	protected override double2x2 Compute(ExecutionContext context)
	{
		float2x2 _value = ExecutionContextExtensions.ReadValue<float2x2>(0, context);
		return (double2x2)_value;
	}
}

/// <summary>
/// Growing from 2x2 to 3x3 needs values for the new row and column. The float3x3 conversion
/// supplies them.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(float2x2), typeof(float3x3))]
public class Cast_float2x2_To_float3x3 : ValueCast<float2x2, float3x3>
{
	protected override float3x3 Compute(ExecutionContext context)
	{
		float2x2 _value = ExecutionContextExtensions.ReadValue<float2x2>(0, context);
		return (float3x3)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float2x2), typeof(float4x4))]
public class Cast_float2x2_To_float4x4 : ValueCast<float2x2, float4x4>
{
	protected override float4x4 Compute(ExecutionContext context)
	{
		float2x2 _value = ExecutionContextExtensions.ReadValue<float2x2>(0, context);
		return (float4x4)_value;
	}
}

/// <summary>
/// Narrows a double matrix to float precision at the same size.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(double2x2), typeof(float2x2))]
public class Cast_double2x2_To_float2x2 : ValueCast<double2x2, float2x2>
{
	protected override float2x2 Compute(ExecutionContext context)
	{
		double2x2 _value = ExecutionContextExtensions.ReadValue<double2x2>(0, context);
		return (float2x2)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(double2x2), typeof(double3x3))]
public class Cast_double2x2_To_double3x3 : ValueCast<double2x2, double3x3>
{
	protected override double3x3 Compute(ExecutionContext context)
	{
		double2x2 _value = ExecutionContextExtensions.ReadValue<double2x2>(0, context);
		return (double3x3)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(double2x2), typeof(double4x4))]
public class Cast_double2x2_To_double4x4 : ValueCast<double2x2, double4x4>
{
	protected override double4x4 Compute(ExecutionContext context)
	{
		double2x2 _value = ExecutionContextExtensions.ReadValue<double2x2>(0, context);
		return (double4x4)_value;
	}
}

/// <summary>
/// Shrinking a matrix keeps only part of it. Which entries are kept is chosen by the float2x2
/// operator.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(float3x3), typeof(float2x2))]
public class Cast_float3x3_To_float2x2 : ValueCast<float3x3, float2x2>
{
	protected override float2x2 Compute(ExecutionContext context)
	{
		float3x3 _value = ExecutionContextExtensions.ReadValue<float3x3>(0, context);
		return (float2x2)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float3x3), typeof(double3x3))]
public class Cast_float3x3_To_double3x3 : ValueCast<float3x3, double3x3>
{
	protected override double3x3 Compute(ExecutionContext context)
	{
		float3x3 _value = ExecutionContextExtensions.ReadValue<float3x3>(0, context);
		return (double3x3)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float3x3), typeof(float4x4))]
public class Cast_float3x3_To_float4x4 : ValueCast<float3x3, float4x4>
{
	protected override float4x4 Compute(ExecutionContext context)
	{
		float3x3 _value = ExecutionContextExtensions.ReadValue<float3x3>(0, context);
		return (float4x4)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(double3x3), typeof(double2x2))]
public class Cast_double3x3_To_double2x2 : ValueCast<double3x3, double2x2>
{
	protected override double2x2 Compute(ExecutionContext context)
	{
		double3x3 _value = ExecutionContextExtensions.ReadValue<double3x3>(0, context);
		return (double2x2)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(double3x3), typeof(float3x3))]
public class Cast_double3x3_To_float3x3 : ValueCast<double3x3, float3x3>
{
	protected override float3x3 Compute(ExecutionContext context)
	{
		double3x3 _value = ExecutionContextExtensions.ReadValue<double3x3>(0, context);
		return (float3x3)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(double3x3), typeof(double4x4))]
public class Cast_double3x3_To_double4x4 : ValueCast<double3x3, double4x4>
{
	protected override double4x4 Compute(ExecutionContext context)
	{
		double3x3 _value = ExecutionContextExtensions.ReadValue<double3x3>(0, context);
		return (double4x4)_value;
	}
}

/// <summary>
/// From 4x4 there are casts down to both 2x2 and 3x3 and across to double4x4.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(float4x4), typeof(float2x2))]
public class Cast_float4x4_To_float2x2 : ValueCast<float4x4, float2x2>
{
	protected override float2x2 Compute(ExecutionContext context)
	{
		float4x4 _value = ExecutionContextExtensions.ReadValue<float4x4>(0, context);
		return (float2x2)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float4x4), typeof(float3x3))]
public class Cast_float4x4_To_float3x3 : ValueCast<float4x4, float3x3>
{
	protected override float3x3 Compute(ExecutionContext context)
	{
		float4x4 _value = ExecutionContextExtensions.ReadValue<float4x4>(0, context);
		return (float3x3)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(float4x4), typeof(double4x4))]
public class Cast_float4x4_To_double4x4 : ValueCast<float4x4, double4x4>
{
	protected override double4x4 Compute(ExecutionContext context)
	{
		float4x4 _value = ExecutionContextExtensions.ReadValue<float4x4>(0, context);
		return (double4x4)_value;
	}
}

/// <summary>
/// Double counterpart of the float4x4 group, with casts to the smaller double sizes and to
/// float4x4.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(double4x4), typeof(double2x2))]
public class Cast_double4x4_To_double2x2 : ValueCast<double4x4, double2x2>
{
	protected override double2x2 Compute(ExecutionContext context)
	{
		double4x4 _value = ExecutionContextExtensions.ReadValue<double4x4>(0, context);
		return (double2x2)_value;
	}
}

[global::ProtoFlux.Core.ValueCast(typeof(double4x4), typeof(double3x3))]
public class Cast_double4x4_To_double3x3 : ValueCast<double4x4, double3x3>
{
	protected override double3x3 Compute(ExecutionContext context)
	{
		double4x4 _value = ExecutionContextExtensions.ReadValue<double4x4>(0, context);
		return (double3x3)_value;
	}
}

/// <summary>
/// The double-to-float narrowing applies to all sixteen entries, using whatever rounding the
/// float4x4 conversion performs.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(double4x4), typeof(float4x4))]
public class Cast_double4x4_To_float4x4 : ValueCast<double4x4, float4x4>
{
	protected override float4x4 Compute(ExecutionContext context)
	{
		double4x4 _value = ExecutionContextExtensions.ReadValue<double4x4>(0, context);
		return (float4x4)_value;
	}
}

/// <summary>
/// The reverse of the float4-to-floatQ cast. Converting one way and back depends on both operators
/// for an exact round trip.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(floatQ), typeof(float4))]
public class Cast_floatQ_To_float4 : ValueCast<floatQ, float4>
{
	protected override float4 Compute(ExecutionContext context)
	{
		floatQ _value = ExecutionContextExtensions.ReadValue<floatQ>(0, context);
		return (float4)_value;
	}
}

/// <summary>
/// Widens the quaternion's component type while staying a quaternion.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(floatQ), typeof(doubleQ))]
public class Cast_floatQ_To_doubleQ : ValueCast<floatQ, doubleQ>
{
	protected override doubleQ Compute(ExecutionContext context)
	{
		floatQ _value = ExecutionContextExtensions.ReadValue<floatQ>(0, context);
		return (doubleQ)_value;
	}
}

/// <summary>
/// Exposes a double quaternion as a plain double4, the reverse of the double4-to-doubleQ node.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(doubleQ), typeof(double4))]
public class Cast_doubleQ_To_double4 : ValueCast<doubleQ, double4>
{
	protected override double4 Compute(ExecutionContext context)
	{
		doubleQ _value = ExecutionContextExtensions.ReadValue<doubleQ>(0, context);
		return (double4)_value;
	}
}

/// <summary>
/// Narrows quaternion precision, so a doubleQ whose components need double precision may change
/// slightly.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(doubleQ), typeof(floatQ))]
public class Cast_doubleQ_To_floatQ : ValueCast<doubleQ, floatQ>
{
	protected override floatQ Compute(ExecutionContext context)
	{
		doubleQ _value = ExecutionContextExtensions.ReadValue<doubleQ>(0, context);
		return (floatQ)_value;
	}
}

/// <summary>
/// The only cast in this file whose source is color. It converts a color back to float4 through the
/// color type's own operator.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(color), typeof(float4))]
public class Cast_color_To_float4 : ValueCast<color, float4>
{
	protected override float4 Compute(ExecutionContext context)
	{
		color _value = ExecutionContextExtensions.ReadValue<color>(0, context);
		// Channel order in the resulting float4 follows the color conversion, mirroring the
		// float4-to-color node.
		return (float4)_value;
	}
}
