/*
 * Packs eight boolean inputs into one sbyte, each BitN adding 2^N when true, and rebuilds the
 * value from the inputs read on every evaluation.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Binary;

using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

[NodeName("Compose Bits sbyte")]
[NodeCategory("Utility/Binary")]
public sealed class ComposeBits_sbyte : ValueFunctionNode<ExecutionContext, sbyte>
{
	public ValueArgument<bool> Bit0;
	public ValueArgument<bool> Bit1;
	public ValueArgument<bool> Bit2;
	public ValueArgument<bool> Bit3;
	public ValueArgument<bool> Bit4;
	public ValueArgument<bool> Bit5;
	public ValueArgument<bool> Bit6;
	public ValueArgument<bool> Bit7;

	protected override sbyte Compute(ExecutionContext context)
	{

		// The OR is done in int and then narrowed. Bit7 adds 128, which the default unchecked cast
		// turns negative, so Bit0 and Bit7 together give 129, returned as -127.
		return (sbyte)((Bit0.ReadValue(context) ? 1 : 0) |
					   (Bit1.ReadValue(context) ? 2 : 0) |
					   (Bit2.ReadValue(context) ? 4 : 0) |
					   (Bit3.ReadValue(context) ? 8 : 0) |
					   (Bit4.ReadValue(context) ? 16 : 0) |
					   (Bit5.ReadValue(context) ? 32 : 0) |
					   (Bit6.ReadValue(context) ? 64 : 0) |
					   (Bit7.ReadValue(context) ? 128 : 0));
	}
}
