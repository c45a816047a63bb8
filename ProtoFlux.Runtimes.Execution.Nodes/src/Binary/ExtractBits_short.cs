/*
 * Splits a short into sixteen boolean outputs, with BitN reporting bit N of the value's two's
 * complement form. ComputeOutputs reads the argument once per evaluation and writes every output
 * from that single value. The constructor has to create the readonly outputs, since nothing else
 * assigns them.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Binary;

using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

[NodeName("Extract Bits short")]
[NodeCategory("Utility/Binary")]
public sealed class ExtractBits_short : VoidNode<ExecutionContext>
{
	public ValueArgument<short> Integer;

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
		// The ushort cast keeps the 16 bits as a value from 0 to 65535. For example, -2 becomes
		// 65534, so Bit0 is false and Bit1 to Bit15 are true, and short.MinValue becomes 32768 and
		// sets only Bit15.
		var val = (ushort)Integer.ReadValue(context);

		// Each mask is a single power of two, so each output tests exactly one bit, and the order
		// of the writes does not change any result.
		Bit0.Write((val & 1) != 0, context);
		Bit1.Write((val & 2) != 0, context);
		Bit2.Write((val & 4) != 0, context);
		Bit3.Write((val & 8) != 0, context);
		Bit4.Write((val & 16) != 0, context);
		Bit5.Write((val & 32) != 0, context);
		Bit6.Write((val & 64) != 0, context);
		Bit7.Write((val & 128) != 0, context);
		Bit8.Write((val & 256) != 0, context);
		Bit9.Write((val & 512) != 0, context);
		Bit10.Write((val & 1024) != 0, context);
		Bit11.Write((val & 2048) != 0, context);
		Bit12.Write((val & 4096) != 0, context);
		Bit13.Write((val & 8192) != 0, context);
		Bit14.Write((val & 16384) != 0, context);
		Bit15.Write((val & 32768) != 0, context);
	}

	/// <summary>
	/// One output is created per bit, sixteen in all, and each is given this node.
	/// </summary>
	public ExtractBits_short()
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
	}
}
