/*
 * Provides one execution node for each pair of types named below, each turning the value read from
 * its input into the target type. Every class derives from ValueCast with the source and target as
 * type arguments, carries a ValueCast attribute naming the same pair, and overrides Compute. When
 * a node is evaluated, Compute reads Input through the given ExecutionContext, applies the C# cast
 * operator from source to target, and returns the result. The classes declare no fields. The only
 * ordering inside each Compute is that the read comes first, because the cast needs its value.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    /// <summary>
    /// The attribute's two types must equal the base class's type arguments, in the same order.
    /// Editing one without the other makes the declared cast name a type that Compute does not
    /// produce.
    /// </summary>
    [global::ProtoFlux.Core.ValueCast(typeof(byte3), typeof(int3))]
    public class Cast_byte3_To_int3 : ValueCast<byte3, int3>
    {
        /// <summary>
        /// Compute hands its result back as the return value instead of storing it, so each
        /// evaluation recomputes from whatever Input holds in that context.
        /// </summary>
        protected override int3 Compute(ExecutionContext context)
        {
            // The context goes straight to ReadValue and is used for nothing else. Reading through
            // it, rather than keeping a copy on the node, lets one node serve separate contexts
            // without state shared between them.
            byte3 ___v = Input.ReadValue(context);
            // A cast expression compiles against either an implicit or an explicit user-defined
            // conversion, so this line does not show which kind exists. The converted value comes
            // entirely from that operator.
            return (int3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(byte3), typeof(long3))]
    public class Cast_byte3_To_long3 : ValueCast<byte3, long3>
    {
        protected override long3 Compute(ExecutionContext context)
        {
            byte3 ___v = Input.ReadValue(context);
            // Nothing inspects the value before the cast, so any limit or rounding on the way to
            // long3 belongs to the conversion operator.
            return (long3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(byte3), typeof(float3))]
    public class Cast_byte3_To_float3 : ValueCast<byte3, float3>
    {
        protected override float3 Compute(ExecutionContext context)
        {
            // The local holds the value for the single cast that follows, so Input is read once
            // per Compute call.
            byte3 ___v = Input.ReadValue(context);
            return (float3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(byte3), typeof(double3))]
    public class Cast_byte3_To_double3 : ValueCast<byte3, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            byte3 ___v = Input.ReadValue(context);
            return (double3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(byte3), typeof(byte4))]
    public class Cast_byte3_To_byte4 : ValueCast<byte3, byte4>
    {
        protected override byte4 Compute(ExecutionContext context)
        {
            byte3 ___v = Input.ReadValue(context);
            // Every part of the returned byte4 comes from the operator applied to the read byte3.
            // Compute adds no values of its own.
            return (byte4)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ushort3), typeof(ushort2))]
    public class Cast_ushort3_To_ushort2 : ValueCast<ushort3, ushort2>
    {
        protected override ushort2 Compute(ExecutionContext context)
        {
            ushort3 ___v = Input.ReadValue(context);
            // The ushort2 returned is fully determined by the operator applied to the ushort3.
            // This node neither selects nor reorders anything itself.
            return (ushort2)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ushort3), typeof(byte3))]
    public class Cast_ushort3_To_byte3 : ValueCast<ushort3, byte3>
    {
        protected override byte3 Compute(ExecutionContext context)
        {
            ushort3 ___v = Input.ReadValue(context);
            // No range check precedes this cast, so how the ushort3 value is fitted into a byte3
            // rests with the operator alone.
            return (byte3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ushort3), typeof(uint3))]
    public class Cast_ushort3_To_uint3 : ValueCast<ushort3, uint3>
    {
        protected override uint3 Compute(ExecutionContext context)
        {
            ushort3 ___v = Input.ReadValue(context);
            return (uint3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ushort3), typeof(ulong3))]
    public class Cast_ushort3_To_ulong3 : ValueCast<ushort3, ulong3>
    {
        protected override ulong3 Compute(ExecutionContext context)
        {
            ushort3 ___v = Input.ReadValue(context);
            return (ulong3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ushort3), typeof(sbyte3))]
    public class Cast_ushort3_To_sbyte3 : ValueCast<ushort3, sbyte3>
    {
        protected override sbyte3 Compute(ExecutionContext context)
        {
            ushort3 ___v = Input.ReadValue(context);
            // No check of any kind runs before the conversion to sbyte3. The node returns whatever
            // the operator yields for the read value.
            return (sbyte3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ushort3), typeof(short3))]
    public class Cast_ushort3_To_short3 : ValueCast<ushort3, short3>
    {
        protected override short3 Compute(ExecutionContext context)
        {
            ushort3 ___v = Input.ReadValue(context);
            return (short3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ushort3), typeof(int3))]
    public class Cast_ushort3_To_int3 : ValueCast<ushort3, int3>
    {
        protected override int3 Compute(ExecutionContext context)
        {
            ushort3 ___v = Input.ReadValue(context);
            return (int3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ushort3), typeof(long3))]
    public class Cast_ushort3_To_long3 : ValueCast<ushort3, long3>
    {
        protected override long3 Compute(ExecutionContext context)
        {
            ushort3 ___v = Input.ReadValue(context);
            return (long3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ushort3), typeof(float3))]
    public class Cast_ushort3_To_float3 : ValueCast<ushort3, float3>
    {
        protected override float3 Compute(ExecutionContext context)
        {
            ushort3 ___v = Input.ReadValue(context);
            return (float3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ushort3), typeof(double3))]
    public class Cast_ushort3_To_double3 : ValueCast<ushort3, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            ushort3 ___v = Input.ReadValue(context);
            return (double3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ushort3), typeof(ushort4))]
    public class Cast_ushort3_To_ushort4 : ValueCast<ushort3, ushort4>
    {
        protected override ushort4 Compute(ExecutionContext context)
        {
            ushort3 ___v = Input.ReadValue(context);
            return (ushort4)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(uint3), typeof(uint2))]
    public class Cast_uint3_To_uint2 : ValueCast<uint3, uint2>
    {
        protected override uint2 Compute(ExecutionContext context)
        {
            uint3 ___v = Input.ReadValue(context);
            // As in the other nodes, the uint3-to-uint2 operator's result is returned unchanged,
            // with no processing after the cast.
            return (uint2)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(uint3), typeof(byte3))]
    public class Cast_uint3_To_byte3 : ValueCast<uint3, byte3>
    {
        protected override byte3 Compute(ExecutionContext context)
        {
            uint3 ___v = Input.ReadValue(context);
            return (byte3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(uint3), typeof(ushort3))]
    public class Cast_uint3_To_ushort3 : ValueCast<uint3, ushort3>
    {
        protected override ushort3 Compute(ExecutionContext context)
        {
            uint3 ___v = Input.ReadValue(context);
            return (ushort3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(uint3), typeof(ulong3))]
    public class Cast_uint3_To_ulong3 : ValueCast<uint3, ulong3>
    {
        protected override ulong3 Compute(ExecutionContext context)
        {
            uint3 ___v = Input.ReadValue(context);
            return (ulong3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(uint3), typeof(sbyte3))]
    public class Cast_uint3_To_sbyte3 : ValueCast<uint3, sbyte3>
    {
        protected override sbyte3 Compute(ExecutionContext context)
        {
            uint3 ___v = Input.ReadValue(context);
            // Nothing here catches exceptions. If the uint3-to-sbyte3 operator throws for some
            // input, the exception leaves Compute and reaches its caller.
            return (sbyte3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(uint3), typeof(short3))]
    public class Cast_uint3_To_short3 : ValueCast<uint3, short3>
    {
        protected override short3 Compute(ExecutionContext context)
        {
            uint3 ___v = Input.ReadValue(context);
            return (short3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(uint3), typeof(int3))]
    public class Cast_uint3_To_int3 : ValueCast<uint3, int3>
    {
        protected override int3 Compute(ExecutionContext context)
        {
            uint3 ___v = Input.ReadValue(context);
            return (int3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(uint3), typeof(long3))]
    public class Cast_uint3_To_long3 : ValueCast<uint3, long3>
    {
        protected override long3 Compute(ExecutionContext context)
        {
            uint3 ___v = Input.ReadValue(context);
            return (long3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(uint3), typeof(float3))]
    public class Cast_uint3_To_float3 : ValueCast<uint3, float3>
    {
        protected override float3 Compute(ExecutionContext context)
        {
            uint3 ___v = Input.ReadValue(context);
            return (float3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(uint3), typeof(double3))]
    public class Cast_uint3_To_double3 : ValueCast<uint3, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            uint3 ___v = Input.ReadValue(context);
            return (double3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(uint3), typeof(uint4))]
    public class Cast_uint3_To_uint4 : ValueCast<uint3, uint4>
    {
        protected override uint4 Compute(ExecutionContext context)
        {
            uint3 ___v = Input.ReadValue(context);
            return (uint4)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ulong3), typeof(ulong2))]
    public class Cast_ulong3_To_ulong2 : ValueCast<ulong3, ulong2>
    {
        protected override ulong2 Compute(ExecutionContext context)
        {
            ulong3 ___v = Input.ReadValue(context);
            // The read value is used only for this cast, so Input is consulted exactly once per
            // call.
            return (ulong2)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ulong3), typeof(byte3))]
    public class Cast_ulong3_To_byte3 : ValueCast<ulong3, byte3>
    {
        protected override byte3 Compute(ExecutionContext context)
        {
            ulong3 ___v = Input.ReadValue(context);
            return (byte3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ulong3), typeof(ushort3))]
    public class Cast_ulong3_To_ushort3 : ValueCast<ulong3, ushort3>
    {
        protected override ushort3 Compute(ExecutionContext context)
        {
            ulong3 ___v = Input.ReadValue(context);
            return (ushort3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ulong3), typeof(uint3))]
    public class Cast_ulong3_To_uint3 : ValueCast<ulong3, uint3>
    {
        protected override uint3 Compute(ExecutionContext context)
        {
            ulong3 ___v = Input.ReadValue(context);
            return (uint3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ulong3), typeof(sbyte3))]
    public class Cast_ulong3_To_sbyte3 : ValueCast<ulong3, sbyte3>
    {
        protected override sbyte3 Compute(ExecutionContext context)
        {
            ulong3 ___v = Input.ReadValue(context);
            // The conversion to sbyte3 happens in one operator call on the whole ulong3. Any rule
            // for out-of-range input lives in that operator.
            return (sbyte3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ulong3), typeof(short3))]
    public class Cast_ulong3_To_short3 : ValueCast<ulong3, short3>
    {
        protected override short3 Compute(ExecutionContext context)
        {
            ulong3 ___v = Input.ReadValue(context);
            return (short3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ulong3), typeof(int3))]
    public class Cast_ulong3_To_int3 : ValueCast<ulong3, int3>
    {
        protected override int3 Compute(ExecutionContext context)
        {
            ulong3 ___v = Input.ReadValue(context);
            return (int3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ulong3), typeof(long3))]
    public class Cast_ulong3_To_long3 : ValueCast<ulong3, long3>
    {
        protected override long3 Compute(ExecutionContext context)
        {
            ulong3 ___v = Input.ReadValue(context);
            return (long3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ulong3), typeof(float3))]
    public class Cast_ulong3_To_float3 : ValueCast<ulong3, float3>
    {
        protected override float3 Compute(ExecutionContext context)
        {
            ulong3 ___v = Input.ReadValue(context);
            // The node adds no rounding handling of its own, so the float3 returned is exactly
            // what the ulong3-to-float3 operator produces.
            return (float3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ulong3), typeof(double3))]
    public class Cast_ulong3_To_double3 : ValueCast<ulong3, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            ulong3 ___v = Input.ReadValue(context);
            return (double3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(ulong3), typeof(ulong4))]
    public class Cast_ulong3_To_ulong4 : ValueCast<ulong3, ulong4>
    {
        protected override ulong4 Compute(ExecutionContext context)
        {
            ulong3 ___v = Input.ReadValue(context);
            // As with the byte4 node, the ulong4 returned comes from the operator alone. The read
            // ulong3 is its only input.
            return (ulong4)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(sbyte3), typeof(sbyte2))]
    public class Cast_sbyte3_To_sbyte2 : ValueCast<sbyte3, sbyte2>
    {
        protected override sbyte2 Compute(ExecutionContext context)
        {
            sbyte3 ___v = Input.ReadValue(context);
            // Whatever the sbyte3-to-sbyte2 operator keeps or drops decides the result. Compute
            // passes the read value through it without change.
            return (sbyte2)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(sbyte3), typeof(byte3))]
    public class Cast_sbyte3_To_byte3 : ValueCast<sbyte3, byte3>
    {
        protected override byte3 Compute(ExecutionContext context)
        {
            sbyte3 ___v = Input.ReadValue(context);
            // No check runs before this cast, so how the sbyte3 value maps into a byte3 is set by
            // the operator.
            return (byte3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(sbyte3), typeof(ushort3))]
    public class Cast_sbyte3_To_ushort3 : ValueCast<sbyte3, ushort3>
    {
        protected override ushort3 Compute(ExecutionContext context)
        {
            sbyte3 ___v = Input.ReadValue(context);
            return (ushort3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(sbyte3), typeof(uint3))]
    public class Cast_sbyte3_To_uint3 : ValueCast<sbyte3, uint3>
    {
        protected override uint3 Compute(ExecutionContext context)
        {
            sbyte3 ___v = Input.ReadValue(context);
            return (uint3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(sbyte3), typeof(ulong3))]
    public class Cast_sbyte3_To_ulong3 : ValueCast<sbyte3, ulong3>
    {
        protected override ulong3 Compute(ExecutionContext context)
        {
            sbyte3 ___v = Input.ReadValue(context);
            // If the operator throws for some sbyte3 input, the exception propagates out of
            // Compute, since nothing here catches it.
            return (ulong3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(sbyte3), typeof(short3))]
    public class Cast_sbyte3_To_short3 : ValueCast<sbyte3, short3>
    {
        protected override short3 Compute(ExecutionContext context)
        {
            sbyte3 ___v = Input.ReadValue(context);
            return (short3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(sbyte3), typeof(int3))]
    public class Cast_sbyte3_To_int3 : ValueCast<sbyte3, int3>
    {
        protected override int3 Compute(ExecutionContext context)
        {
            sbyte3 ___v = Input.ReadValue(context);
            return (int3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(sbyte3), typeof(long3))]
    public class Cast_sbyte3_To_long3 : ValueCast<sbyte3, long3>
    {
        protected override long3 Compute(ExecutionContext context)
        {
            sbyte3 ___v = Input.ReadValue(context);
            // The read-then-cast order is required because the cast operand is the local filled by
            // the read.
            return (long3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(sbyte3), typeof(float3))]
    public class Cast_sbyte3_To_float3 : ValueCast<sbyte3, float3>
    {
        protected override float3 Compute(ExecutionContext context)
        {
            sbyte3 ___v = Input.ReadValue(context);
            return (float3)___v;
        }
    }
}

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts
{
    [global::ProtoFlux.Core.ValueCast(typeof(sbyte3), typeof(double3))]
    public class Cast_sbyte3_To_double3 : ValueCast<sbyte3, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            sbyte3 ___v = Input.ReadValue(context);
            // Like every node here, this one returns the operator's result directly. The context
            // is used only for reading Input.
            return (double3)___v;
        }
    }
}
