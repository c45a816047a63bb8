/*
 * Splits one unsigned 32-bit input into 32 boolean outputs, one per bit. As a void node it returns
 * no value itself. When ComputeOutputs runs, it reads the input once from the execution context,
 * tests each bit with its own mask and writes the answer to the matching output in that context.
 * The constructor creates the outputs and binds them to this node, and this must be done before
 * any computation writes to them. Passing the outputs, in order, into the compose node gives back
 * the original value.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System.Runtime.CompilerServices;
namespace ProtoFlux.Runtimes.Execution.Nodes.Binary;

[NodeCategory("Utility/Binary")]
[NodeName("Extract Bits uint", false)]
public sealed class ExtractBits_uint : VoidNode<ExecutionContext>
{
	/// <summary>
	/// The value to split. It is read once per computation, so all 32 outputs describe the same
	/// snapshot of it.
	/// </summary>
	public ValueArgument<uint> Integer;

	/// <summary>
	/// True when the lowest bit (mask 1) of Integer is set.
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

	/// <summary>
	/// True when the highest bit (mask 0x80000000) of Integer is set.
	/// </summary>
	public readonly ValueOutput<bool> Bit31;

	/// <summary>
	/// Fills every output in one pass. Each output gets a value on every run, so no output keeps a
	/// stale result from an earlier input.
	/// </summary>
	protected override void ComputeOutputs(ExecutionContext context)
	{
		// Argument position 0 is the only input of this node. Holding it in a local means later
		// lines test the same value instead of reading it again.
		uint value = 0.ReadValue<uint>(context);
		// Each mask is a single power of two, so the AND is non-zero exactly when that bit is set.
		// Example: for value 5, the masks 1 and 4 match and all other bits are false.
		Bit0.Write(((value & 1) != 0) ? true : false, context);
		Bit1.Write(((value & 2) != 0) ? true : false, context);
		Bit2.Write(((value & 4) != 0) ? true : false, context);
		Bit3.Write(((value & 8) != 0) ? true : false, context);
		Bit4.Write(((value & 0x10) != 0) ? true : false, context);
		Bit5.Write(((value & 0x20) != 0) ? true : false, context);
		Bit6.Write(((value & 0x40) != 0) ? true : false, context);
		Bit7.Write(((value & 0x80) != 0) ? true : false, context);
		Bit8.Write(((value & 0x100) != 0) ? true : false, context);
		Bit9.Write(((value & 0x200) != 0) ? true : false, context);
		Bit10.Write(((value & 0x400) != 0) ? true : false, context);
		Bit11.Write(((value & 0x800) != 0) ? true : false, context);
		Bit12.Write(((value & 0x1000) != 0) ? true : false, context);
		Bit13.Write(((value & 0x2000) != 0) ? true : false, context);
		Bit14.Write(((value & 0x4000) != 0) ? true : false, context);
		Bit15.Write(((value & 0x8000) != 0) ? true : false, context);
		Bit16.Write(((value & 0x10000) != 0) ? true : false, context);
		Bit17.Write(((value & 0x20000) != 0) ? true : false, context);
		Bit18.Write(((value & 0x40000) != 0) ? true : false, context);
		Bit19.Write(((value & 0x80000) != 0) ? true : false, context);
		Bit20.Write(((value & 0x100000) != 0) ? true : false, context);
		Bit21.Write(((value & 0x200000) != 0) ? true : false, context);
		Bit22.Write(((value & 0x400000) != 0) ? true : false, context);
		Bit23.Write(((value & 0x800000) != 0) ? true : false, context);
		Bit24.Write(((value & 0x1000000) != 0) ? true : false, context);
		Bit25.Write(((value & 0x2000000) != 0) ? true : false, context);
		Bit26.Write(((value & 0x4000000) != 0) ? true : false, context);
		Bit27.Write(((value & 0x8000000) != 0) ? true : false, context);
		Bit28.Write(((value & 0x10000000) != 0) ? true : false, context);
		Bit29.Write(((value & 0x20000000) != 0) ? true : false, context);
		Bit30.Write(((value & 0x40000000) != 0) ? true : false, context);
		// The mask is written as a uint literal because 0x80000000 does not fit in int. An input
		// of 4294967295 sets this and every other output to true.
		Bit31.Write(((value & 0x80000000u) != 0) ? true : false, context);
	}

	/// <summary>
	/// The outputs are readonly, so they can only be created here. Each one is bound to this node,
	/// and ComputeOutputs writes into them, so every output needs an instance before the first run.
	/// </summary>
	public ExtractBits_uint()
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
