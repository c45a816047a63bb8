/*
 * Packs 32 boolean inputs into one int, where input BitN sets bit N, so BitN adds 2 to the power N
 * when true and 0 when false. Compute reads every input on each evaluation and ORs these values
 * together. The bits never overlap, so OR gives the same result as addition. ExtractBits_int below
 * splits such an int back into the same 32 bits.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Binary;

[NodeName("Compose Bits int", false)]
[NodeCategory("Utility/Binary")]
public sealed class ComposeBits_int : ValueFunctionNode<ExecutionContext, int>
{
    /// <summary>
    /// Bit0 is the least significant bit, and each later field is one place higher, up to Bit31,
    /// which is the sign bit.
    /// </summary>
    public ValueArgument<bool> Bit0;
    public ValueArgument<bool> Bit1;
    public ValueArgument<bool> Bit2;
    public ValueArgument<bool> Bit3;
    public ValueArgument<bool> Bit4;
    public ValueArgument<bool> Bit5;
    public ValueArgument<bool> Bit6;
    public ValueArgument<bool> Bit7;
    public ValueArgument<bool> Bit8;
    public ValueArgument<bool> Bit9;
    public ValueArgument<bool> Bit10;
    public ValueArgument<bool> Bit11;
    public ValueArgument<bool> Bit12;
    public ValueArgument<bool> Bit13;
    public ValueArgument<bool> Bit14;
    public ValueArgument<bool> Bit15;
    public ValueArgument<bool> Bit16;
    public ValueArgument<bool> Bit17;
    public ValueArgument<bool> Bit18;
    public ValueArgument<bool> Bit19;
    public ValueArgument<bool> Bit20;
    public ValueArgument<bool> Bit21;
    public ValueArgument<bool> Bit22;
    public ValueArgument<bool> Bit23;
    public ValueArgument<bool> Bit24;
    public ValueArgument<bool> Bit25;
    public ValueArgument<bool> Bit26;
    public ValueArgument<bool> Bit27;
    public ValueArgument<bool> Bit28;
    public ValueArgument<bool> Bit29;
    public ValueArgument<bool> Bit30;
    public ValueArgument<bool> Bit31;
    protected override int Compute(ExecutionContext context)
    {
        // The | operator does not short-circuit, so all 32 arguments are read, left to right.
        // Bit31 uses int.MinValue because 2 to the 31 does not fit in an int, and setting it makes
        // the result negative. Example: Bit0 and Bit2 true gives 1 | 4 = 5; all true gives -1;
        // only Bit31 gives -2147483648; all false gives 0.
        return (Bit0.ReadValue(context) ? 1 : 0) | (Bit1.ReadValue(context) ? 2 : 0) | (Bit2.ReadValue(context) ? 4 : 0) | (Bit3.ReadValue(context) ? 8 : 0) | (Bit4.ReadValue(context) ? 16 : 0) | (Bit5.ReadValue(context) ? 32 : 0) | (Bit6.ReadValue(context) ? 64 : 0) | (Bit7.ReadValue(context) ? 128 : 0) | (Bit8.ReadValue(context) ? 256 : 0) | (Bit9.ReadValue(context) ? 512 : 0) | (Bit10.ReadValue(context) ? 1024 : 0) | (Bit11.ReadValue(context) ? 2048 : 0) | (Bit12.ReadValue(context) ? 4096 : 0) | (Bit13.ReadValue(context) ? 8192 : 0) | (Bit14.ReadValue(context) ? 16384 : 0) | (Bit15.ReadValue(context) ? 32768 : 0) | (Bit16.ReadValue(context) ? 65536 : 0) | (Bit17.ReadValue(context) ? 131072 : 0) | (Bit18.ReadValue(context) ? 262144 : 0) | (Bit19.ReadValue(context) ? 524288 : 0) | (Bit20.ReadValue(context) ? 1048576 : 0) | (Bit21.ReadValue(context) ? 2097152 : 0) | (Bit22.ReadValue(context) ? 4194304 : 0) | (Bit23.ReadValue(context) ? 8388608 : 0) | (Bit24.ReadValue(context) ? 16777216 : 0) | (Bit25.ReadValue(context) ? 33554432 : 0) | (Bit26.ReadValue(context) ? 67108864 : 0) | (Bit27.ReadValue(context) ? 134217728 : 0) | (Bit28.ReadValue(context) ? 268435456 : 0) | (Bit29.ReadValue(context) ? 536870912 : 0) | (Bit30.ReadValue(context) ? 1073741824 : 0) | (Bit31.ReadValue(context) ? int.MinValue : 0);
	}
}
