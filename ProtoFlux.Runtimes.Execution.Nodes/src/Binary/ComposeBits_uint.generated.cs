/*
 * Packs 32 boolean inputs into one unsigned 32-bit value, one input per bit. The node is a value
 * function: when its result is requested, Compute reads every input from the given execution
 * context, turns each true into its power of two and ORs the results together. False inputs add
 * nothing, so all-false gives 0. Feeding it the bits from the extract node in the same order
 * rebuilds the original value.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System.Runtime.CompilerServices;
namespace ProtoFlux.Runtimes.Execution.Nodes.Binary;

[NodeName("Compose Bits uint", false)]
[NodeCategory("Utility/Binary")]
public sealed class ComposeBits_uint : ValueFunctionNode<ExecutionContext, uint>
{
	/// <summary>
	/// Lowest bit of the result; when true it adds 1 (2^0).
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

	/// <summary>
	/// Highest bit of the result; when true it adds 2147483648, which is the sign bit of the
	/// intermediate int.
	/// </summary>
	public ValueArgument<bool> Bit31;

	/// <summary>
	/// Reads all 32 inputs every time it runs; nothing is cached in this node.
	/// </summary>
	protected override uint Compute(ExecutionContext context)
	{
		// The integer before ReadValue selects the argument by position, and | does not
		// short-circuit, so all 32 reads happen left to right. The OR is done in int, so bit 31
		// uses int.MinValue, and the final cast reinterprets the bits without a range check in the
		// default unchecked context. Example: Bit0 and Bit2 true give 1 | 4 = 5, and all true give
		// int -1, which casts to 4294967295.
		return (uint)((0.ReadValue<bool>(context) ? 1 : 0) | (1.ReadValue<bool>(context) ? 2 : 0) | (2.ReadValue<bool>(context) ? 4 : 0) | (3.ReadValue<bool>(context) ? 8 : 0) | (4.ReadValue<bool>(context) ? 16 : 0) | (5.ReadValue<bool>(context) ? 32 : 0) | (6.ReadValue<bool>(context) ? 64 : 0) | (7.ReadValue<bool>(context) ? 128 : 0) | (8.ReadValue<bool>(context) ? 256 : 0) | (9.ReadValue<bool>(context) ? 512 : 0) | (10.ReadValue<bool>(context) ? 1024 : 0) | (11.ReadValue<bool>(context) ? 2048 : 0) | (12.ReadValue<bool>(context) ? 4096 : 0) | (13.ReadValue<bool>(context) ? 8192 : 0) | (14.ReadValue<bool>(context) ? 16384 : 0) | (15.ReadValue<bool>(context) ? 32768 : 0) | (16.ReadValue<bool>(context) ? 65536 : 0) | (17.ReadValue<bool>(context) ? 131072 : 0) | (18.ReadValue<bool>(context) ? 262144 : 0) | (19.ReadValue<bool>(context) ? 524288 : 0) | (20.ReadValue<bool>(context) ? 1048576 : 0) | (21.ReadValue<bool>(context) ? 2097152 : 0) | (22.ReadValue<bool>(context) ? 4194304 : 0) | (23.ReadValue<bool>(context) ? 8388608 : 0) | (24.ReadValue<bool>(context) ? 16777216 : 0) | (25.ReadValue<bool>(context) ? 33554432 : 0) | (26.ReadValue<bool>(context) ? 67108864 : 0) | (27.ReadValue<bool>(context) ? 134217728 : 0) | (28.ReadValue<bool>(context) ? 268435456 : 0) | (29.ReadValue<bool>(context) ? 536870912 : 0) | (30.ReadValue<bool>(context) ? 1073741824 : 0) | (31.ReadValue<bool>(context) ? int.MinValue : 0));
	}
}
