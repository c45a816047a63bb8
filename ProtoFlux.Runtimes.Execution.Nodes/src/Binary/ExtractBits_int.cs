/*
 * Splits an int into 32 boolean outputs, where output BitN reports whether bit N of the input is
 * set. The constructor creates every output bound to this node. ComputeOutputs then reads the
 * Integer argument once per evaluation and writes each output into the given execution context.
 * Because the input is read once, all 32 outputs come from the same value. It undoes
 * ComposeBits_int: feeding that node's result in here gives back the same bit pattern.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Binary;

[NodeName("Extract Bits int", false)]
[NodeCategory("Utility/Binary")]
public sealed class ExtractBits_int : VoidNode<ExecutionContext>
{
    /// <summary>
    /// The value to split. Negative values are handled like any other bit pattern, with bit 31 set.
    /// </summary>
    public ValueArgument<int> Integer;
    /// <summary>
    /// The outputs are readonly, so they can only be assigned in the constructor below. Bit0 is the
    /// least significant bit and Bit31 is the sign bit.
    /// </summary>
    public readonly ValueOutput<bool> Bit0;
    public readonly ValueOutput<bool> Bit1;
    public readonly ValueOutput<bool> Bit2;
    public readonly ValueOutput<bool> Bit3;
    public readonly ValueOutput<bool> Bit4;
    public readonly ValueOutput<bool> Bit5;
    public readonly ValueOutput<bool> Bit6;
    public readonly ValueOutput<bool> Bit7;
    public readonly ValueOutput<bool> Bit8;
    public readonly ValueOutput<bool> Bit9;
    public readonly ValueOutput<bool> Bit10;
    public readonly ValueOutput<bool> Bit11;
    public readonly ValueOutput<bool> Bit12;
    public readonly ValueOutput<bool> Bit13;
    public readonly ValueOutput<bool> Bit14;
    public readonly ValueOutput<bool> Bit15;
    public readonly ValueOutput<bool> Bit16;
    public readonly ValueOutput<bool> Bit17;
    public readonly ValueOutput<bool> Bit18;
    public readonly ValueOutput<bool> Bit19;
    public readonly ValueOutput<bool> Bit20;
    public readonly ValueOutput<bool> Bit21;
    public readonly ValueOutput<bool> Bit22;
    public readonly ValueOutput<bool> Bit23;
    public readonly ValueOutput<bool> Bit24;
    public readonly ValueOutput<bool> Bit25;
    public readonly ValueOutput<bool> Bit26;
    public readonly ValueOutput<bool> Bit27;
    public readonly ValueOutput<bool> Bit28;
    public readonly ValueOutput<bool> Bit29;
    public readonly ValueOutput<bool> Bit30;
    public readonly ValueOutput<bool> Bit31;
    /// <summary>
    /// Each output tests one bit by ANDing the value with that bit's power-of-two mask and
    /// comparing the result to zero. Outputs are written in order from Bit0 to Bit31.
    /// </summary>
    protected override void ComputeOutputs(ExecutionContext context)
    {
        // Casting to uint keeps the bit pattern unchanged and lets the mask for bit 31 be the
        // unsigned literal 2147483648u, which has no positive int form. Example: 6 sets only Bit1
        // and Bit2; -1 sets all 32; int.MinValue sets only Bit31.
        var value = (uint)Integer.ReadValue(context);
        Bit0.Write((value & 1) != 0, context);
        Bit1.Write((value & 2) != 0, context);
        Bit2.Write((value & 4) != 0, context);
        Bit3.Write((value & 8) != 0, context);
        Bit4.Write((value & 16) != 0, context);
        Bit5.Write((value & 32) != 0, context);
        Bit6.Write((value & 64) != 0, context);
        Bit7.Write((value & 128) != 0, context);
        Bit8.Write((value & 256) != 0, context);
        Bit9.Write((value & 512) != 0, context);
        Bit10.Write((value & 1024) != 0, context);
        Bit11.Write((value & 2048) != 0, context);
        Bit12.Write((value & 4096) != 0, context);
        Bit13.Write((value & 8192) != 0, context);
        Bit14.Write((value & 16384) != 0, context);
        Bit15.Write((value & 32768) != 0, context);
        Bit16.Write((value & 65536) != 0, context);
        Bit17.Write((value & 131072) != 0, context);
        Bit18.Write((value & 262144) != 0, context);
        Bit19.Write((value & 524288) != 0, context);
        Bit20.Write((value & 1048576) != 0, context);
        Bit21.Write((value & 2097152) != 0, context);
        Bit22.Write((value & 4194304) != 0, context);
        Bit23.Write((value & 8388608) != 0, context);
        Bit24.Write((value & 16777216) != 0, context);
        Bit25.Write((value & 33554432) != 0, context);
        Bit26.Write((value & 67108864) != 0, context);
        Bit27.Write((value & 134217728) != 0, context);
        Bit28.Write((value & 268435456) != 0, context);
        Bit29.Write((value & 536870912) != 0, context);
        Bit30.Write((value & 1073741824) != 0, context);
        // This mask leaves only the sign bit, so the top output is true exactly when the original
        // int was negative.
        Bit31.Write((value & 2147483648u) != 0, context);
	}

    /// <summary>
    /// Each output is created with this node as its owner, one per bit, so every output exists
    /// before any evaluation writes to it.
    /// </summary>
    public ExtractBits_int()
    {
        Bit0 = new ValueOutput<bool>(this);
        Bit1 = new ValueOutput<bool>(this);
        Bit2 = new ValueOutput<bool>(this);
        Bit3 = new ValueOutput<bool>(this);
        Bit4 = new ValueOutput<bool>(this);
        Bit5 = new ValueOutput<bool>(this);
        Bit6 = new ValueOutput<bool>(this);
        Bit7 = new ValueOutput<bool>(this);
        Bit8 = new ValueOutput<bool>(this);
        Bit9 = new ValueOutput<bool>(this);
        Bit10 = new ValueOutput<bool>(this);
        Bit11 = new ValueOutput<bool>(this);
        Bit12 = new ValueOutput<bool>(this);
        Bit13 = new ValueOutput<bool>(this);
        Bit14 = new ValueOutput<bool>(this);
        Bit15 = new ValueOutput<bool>(this);
        Bit16 = new ValueOutput<bool>(this);
        Bit17 = new ValueOutput<bool>(this);
        Bit18 = new ValueOutput<bool>(this);
        Bit19 = new ValueOutput<bool>(this);
        Bit20 = new ValueOutput<bool>(this);
        Bit21 = new ValueOutput<bool>(this);
        Bit22 = new ValueOutput<bool>(this);
        Bit23 = new ValueOutput<bool>(this);
        Bit24 = new ValueOutput<bool>(this);
        Bit25 = new ValueOutput<bool>(this);
        Bit26 = new ValueOutput<bool>(this);
        Bit27 = new ValueOutput<bool>(this);
        Bit28 = new ValueOutput<bool>(this);
        Bit29 = new ValueOutput<bool>(this);
        Bit30 = new ValueOutput<bool>(this);
        Bit31 = new ValueOutput<bool>(this);
    }
}
