/*
 * Splits an unsigned 8- or 16-bit integer into one bool output per bit, and builds such an integer
 * back from bools. The extract nodes read Integer once and test each bit against a power-of-two
 * mask. The compose nodes read every bit argument and OR together the matching powers of two.
 * Wiring the Bit outputs of an extract node into the Bit inputs of the compose node of the same
 * width reproduces the original value.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Binary;

[NodeCategory("Utility/Binary")]
[NodeName("Extract Bits byte")]
public sealed class ExtractBits_byte : VoidNode<ExecutionContext>
{
	/// <summary>
	/// Bit0 is the least significant bit of this value and Bit7 the most significant.
	/// </summary>
	public ValueArgument<byte> Integer;

	public readonly ValueOutput<bool> Bit0;

	public readonly ValueOutput<bool> Bit1;

	public readonly ValueOutput<bool> Bit2;

	public readonly ValueOutput<bool> Bit3;

	public readonly ValueOutput<bool> Bit4;

	public readonly ValueOutput<bool> Bit5;

	public readonly ValueOutput<bool> Bit6;

	public readonly ValueOutput<bool> Bit7;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		byte integer = Integer.Read(context);
		// Each output tests one mask, 2 to the power of the output's index. For integer 5 (binary
		// 101), only Bit0 and Bit2 are true.
		Bit0.Write((integer & 1) != 0, context);
		Bit1.Write((integer & 2) != 0, context);
		Bit2.Write((integer & 4) != 0, context);
		Bit3.Write((integer & 8) != 0, context);
		Bit4.Write((integer & 0x10) != 0, context);
		Bit5.Write((integer & 0x20) != 0, context);
		Bit6.Write((integer & 0x40) != 0, context);
		Bit7.Write((integer & 0x80) != 0, context);
	}
}
[NodeName("Compose Bits byte")]
[NodeCategory("Utility/Binary")]
public sealed class ComposeBits_byte : ValueFunctionNode<ExecutionContext, byte>
{
	public ValueArgument<bool> Bit0;

	public ValueArgument<bool> Bit1;

	public ValueArgument<bool> Bit2;

	public ValueArgument<bool> Bit3;

	public ValueArgument<bool> Bit4;

	public ValueArgument<bool> Bit5;

	public ValueArgument<bool> Bit6;

	public ValueArgument<bool> Bit7;

	protected override byte Compute(ExecutionContext context)
	{
		// The first term is an int and the rest are uint, so the OR is done as uint. The largest
		// possible result is 255, so the cast to byte never drops a set bit. With Bit0 and Bit2
		// true, the result is 1|4 = 5.
		return (byte)((Bit0.Read(context) ? 1 : 0) | (Bit1.Read(context) ? 2u : 0u) | (Bit2.Read(context) ? 4u : 0u) | (Bit3.Read(context) ? 8u : 0u) | (Bit4.Read(context) ? 16u : 0u) | (Bit5.Read(context) ? 32u : 0u) | (Bit6.Read(context) ? 64u : 0u) | (Bit7.Read(context) ? 128u : 0u));
	}
}
[NodeCategory("Utility/Binary")]
[NodeName("Extract Bits ushort")]
public sealed class ExtractBits_ushort : VoidNode<ExecutionContext>
{
	/// <summary>
	/// Bit0 is the least significant bit of this value and Bit15 the most significant.
	/// </summary>
	public ValueArgument<ushort> Integer;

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

	protected override void ComputeOutputs(ExecutionContext context)
	{
		ushort integer = Integer.Read(context);
		Bit0.Write((integer & 1) != 0, context);
		Bit1.Write((integer & 2) != 0, context);
		Bit2.Write((integer & 4) != 0, context);
		Bit3.Write((integer & 8) != 0, context);
		Bit4.Write((integer & 0x10) != 0, context);
		Bit5.Write((integer & 0x20) != 0, context);
		Bit6.Write((integer & 0x40) != 0, context);
		Bit7.Write((integer & 0x80) != 0, context);
		// The masks from 0x100 upward cover the high byte. For 0x8001, only Bit0 and Bit15 are
		// true.
		Bit8.Write((integer & 0x100) != 0, context);
		Bit9.Write((integer & 0x200) != 0, context);
		Bit10.Write((integer & 0x400) != 0, context);
		Bit11.Write((integer & 0x800) != 0, context);
		Bit12.Write((integer & 0x1000) != 0, context);
		Bit13.Write((integer & 0x2000) != 0, context);
		Bit14.Write((integer & 0x4000) != 0, context);
		Bit15.Write((integer & 0x8000) != 0, context);
	}
}
[NodeName("Compose Bits ushort")]
[NodeCategory("Utility/Binary")]
public sealed class ComposeBits_ushort : ValueFunctionNode<ExecutionContext, ushort>
{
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

	protected override ushort Compute(ExecutionContext context)
	{
		// This uses the same scheme as the byte version over sixteen bits. The sum of all sixteen
		// masks is 65535, which fits a ushort exactly, so the cast keeps every bit.
		return (ushort)((Bit0.Read(context) ? 1 : 0) | (Bit1.Read(context) ? 2u : 0u) | (Bit2.Read(context) ? 4u : 0u) | (Bit3.Read(context) ? 8u : 0u) | (Bit4.Read(context) ? 16u : 0u) | (Bit5.Read(context) ? 32u : 0u) | (Bit6.Read(context) ? 64u : 0u) | (Bit7.Read(context) ? 128u : 0u) | (Bit8.Read(context) ? 256u : 0u) | (Bit9.Read(context) ? 512u : 0u) | (Bit10.Read(context) ? 1024u : 0u) | (Bit11.Read(context) ? 2048u : 0u) | (Bit12.Read(context) ? 4096u : 0u) | (Bit13.Read(context) ? 8192u : 0u) | (Bit14.Read(context) ? 16384u : 0u) | (Bit15.Read(context) ? 32768u : 0u));
	}
}
