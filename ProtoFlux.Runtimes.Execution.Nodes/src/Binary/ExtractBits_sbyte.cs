/*
 * Splits an sbyte into eight boolean outputs, with BitN true when bit N of the value's two's
 * complement form is set, and ComputeOutputs writes all eight on each evaluation.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Binary;

using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

[NodeName("Extract Bits sbyte")]
[NodeCategory("Utility/Binary")]
public sealed class ExtractBits_sbyte : VoidNode<ExecutionContext>
{
	public ValueArgument<sbyte> Integer;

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
		// The byte cast keeps the same eight bits as a value from 0 to 255, so -1 becomes 255 and
		// sets every output, while -128 becomes 128 and sets only Bit7.
		var val = (byte)Integer.ReadValue(context); // two's complement handling

		Bit0.Write((val & 1) != 0, context);
		Bit1.Write((val & 2) != 0, context);
		Bit2.Write((val & 4) != 0, context);
		Bit3.Write((val & 8) != 0, context);
		Bit4.Write((val & 16) != 0, context);
		Bit5.Write((val & 32) != 0, context);
		Bit6.Write((val & 64) != 0, context);
		Bit7.Write((val & 128) != 0, context);
	}

	/// <summary>
	/// The readonly outputs can only be assigned here, and each is given this node.
	/// </summary>
	public ExtractBits_sbyte()
	{
		Bit0 = new ValueOutput<bool>(this);
		Bit1 = new ValueOutput<bool>(this);
		Bit2 = new ValueOutput<bool>(this);
		Bit3 = new ValueOutput<bool>(this);
		Bit4 = new ValueOutput<bool>(this);
		Bit5 = new ValueOutput<bool>(this);
		Bit6 = new ValueOutput<bool>(this);
		Bit7 = new ValueOutput<bool>(this);
	}
}
