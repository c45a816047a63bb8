/*
 * Defines one conversion node per pair of vector types. Each node is a ValueCast subclass, and its
 * ValueCast attribute registers the source and target types. Every Compute override reads the
 * node's input at index 0 from the execution context as the source type and returns it as the
 * target type. Where the vector types allow it, the implicit conversion is used. Where components
 * are dropped, or a value may not fit or may lose precision, an explicit cast is written instead.
 * The nodes hold no state, so each result depends only on the current input.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using Renderite.Shared;
using Elements.Quantity;
using Elements.Assets;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

/// <summary>
/// An sbyte holds only -128 to 127, so the explicit cast is required. How fractions and
/// out-of-range components are mapped is decided by the double3 conversion operator, not by this
/// node.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(double3), typeof(sbyte3))]
public class Cast_double3_To_sbyte3 : ValueCast<double3, sbyte3>
{
    protected override sbyte3 Compute(ExecutionContext context)
    {
        // The type read at index 0 must match the first type named in the ValueCast attribute, or
        // the node reads a different type than it was registered for.
        var input = 0.ReadValue<double3>(context);
        return (sbyte3)input;
    }
}

/// <summary>
/// The short range of -32,768 to 32,767 is far smaller than double's, so this conversion is
/// explicit.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(double3), typeof(short3))]
public class Cast_double3_To_short3 : ValueCast<double3, short3>
{
    protected override short3 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<double3>(context);
        return (short3)input;
    }
}

/// <summary>
/// Unlike its neighbours, this node also carries a FeatureUpgradeReplacement attribute naming
/// Legacy_Cast_double3_To_int3 under the "NetCore" key. Changes here should be checked against that
/// class too.
/// </summary>
[FeatureUpgradeReplacement("NetCore", 0, typeof(Legacy_Cast_double3_To_int3))]
[global::ProtoFlux.Core.ValueCast(typeof(double3), typeof(int3))]
public class Cast_double3_To_int3 : ValueCast<double3, int3>
{
    protected override int3 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<double3>(context);
        // Component values beyond the int range, or with fractions, have no exact int counterpart,
        // which is why an explicit cast is needed.
        return (int3)input;
    }
}

/// <summary>
/// Even long cannot represent every double, for example 1e30 or NaN, so the cast stays explicit.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(double3), typeof(long3))]
public class Cast_double3_To_long3 : ValueCast<double3, long3>
{
    protected override long3 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<double3>(context);
        return (long3)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(double3), typeof(float3))]
public class Cast_double3_To_float3 : ValueCast<double3, float3>
{
    protected override float3 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<double3>(context);
        // Float keeps roughly seven significant digits, so a component such as 1.0000000001 comes
        // back as 1.
        return (float3)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(double3), typeof(double4))]
public class Cast_double3_To_double4 : ValueCast<double3, double4>
{
    protected override double4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<double3>(context);
        // No cast is written because double3 converts implicitly to double4. The value of the
        // added fourth component comes from that conversion operator.
        return input;
    }
}

/// <summary>
/// Dropping components needs an explicit cast. Which two of the four are kept is defined by the
/// bool4 conversion operator.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(bool4), typeof(bool2))]
public class Cast_bool4_To_bool2 : ValueCast<bool4, bool2>
{
    protected override bool2 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<bool4>(context);
        return (bool2)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(bool4), typeof(bool3))]
public class Cast_bool4_To_bool3 : ValueCast<bool4, bool3>
{
    protected override bool3 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<bool4>(context);
        return (bool3)input;
    }
}

/// <summary>
/// Same shape as the bool4 reductions: the result is shorter than the input, so the cast is
/// explicit.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(byte4), typeof(byte2))]
public class Cast_byte4_To_byte2 : ValueCast<byte4, byte2>
{
    protected override byte2 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<byte4>(context);
        return (byte2)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(byte4), typeof(byte3))]
public class Cast_byte4_To_byte3 : ValueCast<byte4, byte3>
{
    protected override byte3 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<byte4>(context);
        return (byte3)input;
    }
}

/// <summary>
/// From here to the byte4-to-double4 node, every byte value from 0 to 255 fits the target component
/// type, so the implicit conversion is returned directly.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(byte4), typeof(ushort4))]
public class Cast_byte4_To_ushort4 : ValueCast<byte4, ushort4>
{
    protected override ushort4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<byte4>(context);
        return input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(byte4), typeof(uint4))]
public class Cast_byte4_To_uint4 : ValueCast<byte4, uint4>
{
    protected override uint4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<byte4>(context);
        return input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(byte4), typeof(ulong4))]
public class Cast_byte4_To_ulong4 : ValueCast<byte4, ulong4>
{
    protected override ulong4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<byte4>(context);
        return input;
    }
}

/// <summary>
/// Byte values from 128 to 255, such as 200, have no sbyte equivalent, so this conversion must be
/// explicit.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(byte4), typeof(sbyte4))]
public class Cast_byte4_To_sbyte4 : ValueCast<byte4, sbyte4>
{
    protected override sbyte4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<byte4>(context);
        return (sbyte4)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(byte4), typeof(short4))]
public class Cast_byte4_To_short4 : ValueCast<byte4, short4>
{
    protected override short4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<byte4>(context);
        // Short holds up to 32,767, which covers every byte, so no cast is needed here, unlike the
        // sbyte case above.
        return input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(byte4), typeof(int4))]
public class Cast_byte4_To_int4 : ValueCast<byte4, int4>
{
    protected override int4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<byte4>(context);
        return input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(byte4), typeof(long4))]
public class Cast_byte4_To_long4 : ValueCast<byte4, long4>
{
    protected override long4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<byte4>(context);
        return input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(byte4), typeof(float4))]
public class Cast_byte4_To_float4 : ValueCast<byte4, float4>
{
    protected override float4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<byte4>(context);
        // Float represents every integer from 0 to 255 exactly, so this widening loses nothing.
        return input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(byte4), typeof(double4))]
public class Cast_byte4_To_double4 : ValueCast<byte4, double4>
{
    protected override double4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<byte4>(context);
        return input;
    }
}

/// <summary>
/// The ushort4 reductions mirror the byte4 ones: fewer components means an explicit cast.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(ushort4), typeof(ushort2))]
public class Cast_ushort4_To_ushort2 : ValueCast<ushort4, ushort2>
{
    protected override ushort2 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ushort4>(context);
        return (ushort2)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(ushort4), typeof(ushort3))]
public class Cast_ushort4_To_ushort3 : ValueCast<ushort4, ushort3>
{
    protected override ushort3 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ushort4>(context);
        return (ushort3)input;
    }
}

/// <summary>
/// A ushort component can reach 65,535, while a byte stops at 255. A value such as 300 does not
/// fit, so the cast is explicit.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(ushort4), typeof(byte4))]
public class Cast_ushort4_To_byte4 : ValueCast<ushort4, byte4>
{
    protected override byte4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ushort4>(context);
        return (byte4)input;
    }
}

/// <summary>
/// Every ushort value fits in uint, ulong, int and long, so these nodes rely on implicit
/// conversions.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(ushort4), typeof(uint4))]
public class Cast_ushort4_To_uint4 : ValueCast<ushort4, uint4>
{
    protected override uint4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ushort4>(context);
        return input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(ushort4), typeof(ulong4))]
public class Cast_ushort4_To_ulong4 : ValueCast<ushort4, ulong4>
{
    protected override ulong4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ushort4>(context);
        return input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(ushort4), typeof(sbyte4))]
public class Cast_ushort4_To_sbyte4 : ValueCast<ushort4, sbyte4>
{
    protected override sbyte4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ushort4>(context);
        // Any ushort above 127 falls outside the sbyte range.
        return (sbyte4)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(ushort4), typeof(short4))]
public class Cast_ushort4_To_short4 : ValueCast<ushort4, short4>
{
    protected override short4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ushort4>(context);
        // Ushort values from 32,768 to 65,535 exceed short's maximum of 32,767, which is why this
        // cast is explicit while the int4 one below is not.
        return (short4)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(ushort4), typeof(int4))]
public class Cast_ushort4_To_int4 : ValueCast<ushort4, int4>
{
    protected override int4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ushort4>(context);
        return input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(ushort4), typeof(long4))]
public class Cast_ushort4_To_long4 : ValueCast<ushort4, long4>
{
    protected override long4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ushort4>(context);
        return input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(ushort4), typeof(float4))]
public class Cast_ushort4_To_float4 : ValueCast<ushort4, float4>
{
    protected override float4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ushort4>(context);
        // Float holds integers exactly up to 16,777,216, so every ushort converts without
        // rounding.
        return input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(ushort4), typeof(double4))]
public class Cast_ushort4_To_double4 : ValueCast<ushort4, double4>
{
    protected override double4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ushort4>(context);
        return input;
    }
}

/// <summary>
/// Shrinking a uint4 to two or three components follows the same explicit pattern as the other
/// reductions.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(uint4), typeof(uint2))]
public class Cast_uint4_To_uint2 : ValueCast<uint4, uint2>
{
    protected override uint2 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<uint4>(context);
        return (uint2)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(uint4), typeof(uint3))]
public class Cast_uint4_To_uint3 : ValueCast<uint4, uint3>
{
    protected override uint3 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<uint4>(context);
        return (uint3)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(uint4), typeof(byte4))]
public class Cast_uint4_To_byte4 : ValueCast<uint4, byte4>
{
    protected override byte4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<uint4>(context);
        // Uint components above 255 cannot be stored in a byte, so both this and the ushort4
        // target need explicit casts.
        return (byte4)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(uint4), typeof(ushort4))]
public class Cast_uint4_To_ushort4 : ValueCast<uint4, ushort4>
{
    protected override ushort4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<uint4>(context);
        return (ushort4)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(uint4), typeof(ulong4))]
public class Cast_uint4_To_ulong4 : ValueCast<uint4, ulong4>
{
    protected override ulong4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<uint4>(context);
        // Ulong covers the whole uint range, so the value is returned without a cast.
        return input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(uint4), typeof(sbyte4))]
public class Cast_uint4_To_sbyte4 : ValueCast<uint4, sbyte4>
{
    protected override sbyte4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<uint4>(context);
        // Signed targets cannot hold the upper part of the uint range. For int, that means any
        // value above 2,147,483,647, such as 3,000,000,000.
        return (sbyte4)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(uint4), typeof(short4))]
public class Cast_uint4_To_short4 : ValueCast<uint4, short4>
{
    protected override short4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<uint4>(context);
        return (short4)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(uint4), typeof(int4))]
public class Cast_uint4_To_int4 : ValueCast<uint4, int4>
{
    protected override int4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<uint4>(context);
        return (int4)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(uint4), typeof(long4))]
public class Cast_uint4_To_long4 : ValueCast<uint4, long4>
{
    protected override long4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<uint4>(context);
        // Long's maximum far exceeds uint's maximum of 4,294,967,295, so the conversion is
        // implicit.
        return input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(uint4), typeof(float4))]
public class Cast_uint4_To_float4 : ValueCast<uint4, float4>
{
    protected override float4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<uint4>(context);
        // The conversion is implicit, but float components cannot store every uint exactly. For
        // example, 16,777,217 is not representable as a float and comes back as a neighbouring
        // value.
        return input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(uint4), typeof(double4))]
public class Cast_uint4_To_double4 : ValueCast<uint4, double4>
{
    protected override double4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<uint4>(context);
        // Double holds integers exactly up to 2^53, which covers every uint value.
        return input;
    }
}

/// <summary>
/// Ulong4 reductions likewise drop components and need explicit casts.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(ulong4), typeof(ulong2))]
public class Cast_ulong4_To_ulong2 : ValueCast<ulong4, ulong2>
{
    protected override ulong2 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ulong4>(context);
        return (ulong2)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong4), typeof(ulong3))]
public class Cast_ulong4_To_ulong3 : ValueCast<ulong4, ulong3>
{
    protected override ulong3 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ulong4>(context);
        return (ulong3)input;
    }
}

/// <summary>
/// From here to the end, every ulong4 target is narrower, so each node uses an explicit cast. How
/// out-of-range components are mapped is defined by the ulong4 conversion operators.
/// </summary>
[global::ProtoFlux.Core.ValueCast(typeof(ulong4), typeof(byte4))]
public class Cast_ulong4_To_byte4 : ValueCast<ulong4, byte4>
{
    protected override byte4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ulong4>(context);
        return (byte4)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong4), typeof(ushort4))]
public class Cast_ulong4_To_ushort4 : ValueCast<ulong4, ushort4>
{
    protected override ushort4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ulong4>(context);
        return (ushort4)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong4), typeof(uint4))]
public class Cast_ulong4_To_uint4 : ValueCast<ulong4, uint4>
{
    protected override uint4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ulong4>(context);
        // Any component above 4,294,967,295 does not fit in uint.
        return (uint4)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong4), typeof(sbyte4))]
public class Cast_ulong4_To_sbyte4 : ValueCast<ulong4, sbyte4>
{
    protected override sbyte4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ulong4>(context);
        // Only ulong values from 0 to 127 have an sbyte equivalent.
        return (sbyte4)input;
    }
}

[global::ProtoFlux.Core.ValueCast(typeof(ulong4), typeof(short4))]
public class Cast_ulong4_To_short4 : ValueCast<ulong4, short4>
{
    protected override short4 Compute(ExecutionContext context)
    {
        var input = 0.ReadValue<ulong4>(context);
        // Ulong components above 32,767 exceed the short range, which is why this final node also
        // casts explicitly.
        return (short4)input;
    }
}
