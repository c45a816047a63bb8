/*
 * Packs 16 boolean inputs into a short, where BitN sets bit N, by ORing their powers of two as an
 * int and then narrowing the result to short.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Binary;

[NodeName("Compose Bits short", false)]
[NodeCategory("Utility/Binary")]
public sealed class ComposeBits_short : ValueFunctionNode<ExecutionContext, short>
{
    /// <summary>
    /// Bit0 is the least significant bit, and Bit15 is the top bit, which is the sign bit of the
    /// short.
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
    protected override short Compute(ExecutionContext context)
    {
        // The OR is done in int, where Bit15's value of 32768 is still positive. The cast keeps
        // the low 16 bits, so in the default unchecked context Bit15 alone yields -32768 and all
        // inputs true yield -1.
        return (short)((Bit0.ReadValue(context) ? 1 : 0) | (Bit1.ReadValue(context) ? 2 : 0) | (Bit2.ReadValue(context) ? 4 : 0) | (Bit3.ReadValue(context) ? 8 : 0) | (Bit4.ReadValue(context) ? 16 : 0) | (Bit5.ReadValue(context) ? 32 : 0) | (Bit6.ReadValue(context) ? 64 : 0) | (Bit7.ReadValue(context) ? 128 : 0) | (Bit8.ReadValue(context) ? 256 : 0) | (Bit9.ReadValue(context) ? 512 : 0) | (Bit10.ReadValue(context) ? 1024 : 0) | (Bit11.ReadValue(context) ? 2048 : 0) | (Bit12.ReadValue(context) ? 4096 : 0) | (Bit13.ReadValue(context) ? 8192 : 0) | (Bit14.ReadValue(context) ? 16384 : 0) | (Bit15.ReadValue(context) ? 32768 : 0));
	}
}
