/*
 * Packs sixty-four boolean inputs into one ulong, with BitN setting bit N when true. Compute reads
 * every input from Bit0 to Bit63 on each evaluation and ORs the chosen powers of two. The literal
 * type used for each weight decides how the partial results widen, so those types matter for the
 * upper bits.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Binary;

using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

/// <summary>
/// Apart from its 64 bit arguments the node declares no fields, so each result comes only from the
/// values read during that evaluation.
/// </summary>
[NodeName("Compose Bits ulong")]
[NodeCategory("Utility/Binary")]
public sealed class ComposeBits_ulong : ValueFunctionNode<ExecutionContext, ulong>
{
	/// <summary>
	/// Bit0 is the least significant bit, with weight 1, and each following field doubles the
	/// weight up to Bit63.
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
	/// Bit31 uses an unsigned literal because 1 &lt;&lt; 31 as an int is negative and would
	/// sign-extend into bits 32 to 63 when the expression widens to long.
	/// </summary>
	public ValueArgument<bool> Bit31;
	/// <summary>
	/// From Bit32 on, the weights are long, because shifting a 32-bit int or uint uses only the low
	/// five bits of the count, so 1u &lt;&lt; 32 would be 1.
	/// </summary>
	public ValueArgument<bool> Bit32;
	public ValueArgument<bool> Bit33;
	public ValueArgument<bool> Bit34;
	public ValueArgument<bool> Bit35;
	public ValueArgument<bool> Bit36;
	public ValueArgument<bool> Bit37;
	public ValueArgument<bool> Bit38;
	public ValueArgument<bool> Bit39;
	public ValueArgument<bool> Bit40;
	public ValueArgument<bool> Bit41;
	public ValueArgument<bool> Bit42;
	public ValueArgument<bool> Bit43;
	public ValueArgument<bool> Bit44;
	public ValueArgument<bool> Bit45;
	public ValueArgument<bool> Bit46;
	public ValueArgument<bool> Bit47;
	public ValueArgument<bool> Bit48;
	public ValueArgument<bool> Bit49;
	public ValueArgument<bool> Bit50;
	public ValueArgument<bool> Bit51;
	public ValueArgument<bool> Bit52;
	public ValueArgument<bool> Bit53;
	public ValueArgument<bool> Bit54;
	public ValueArgument<bool> Bit55;
	public ValueArgument<bool> Bit56;
	public ValueArgument<bool> Bit57;
	public ValueArgument<bool> Bit58;
	public ValueArgument<bool> Bit59;
	public ValueArgument<bool> Bit60;
	public ValueArgument<bool> Bit61;
	public ValueArgument<bool> Bit62;
	/// <summary>
	/// Bit63 maps to 1L &lt;&lt; 63, which is long.MinValue, and the final cast to ulong turns it
	/// into 9223372036854775808.
	/// </summary>
	public ValueArgument<bool> Bit63;

	/// <summary>
	/// Bits 0 to 15 are int terms, 16 to 31 are uint and 32 to 63 are long. C# promotes int OR uint
	/// to long with the uint zero-extended, so every partial result from Bit16 on is a long and no
	/// upper bit is set by accident.
	/// </summary>
	protected override ulong Compute(ExecutionContext context)
	{

		// The closing cast reinterprets the long's bits in the default unchecked context. For
		// example, Bit0, Bit31 and Bit63 true give 1 | 2147483648 | long.MinValue, returned as
		// 9223372039002259457.
		return (ulong)((Bit0.ReadValue(context) ? 1 : 0) |
					   (Bit1.ReadValue(context) ? 2 : 0) |
					   (Bit2.ReadValue(context) ? 4 : 0) |
					   (Bit3.ReadValue(context) ? 8 : 0) |
					   (Bit4.ReadValue(context) ? 16 : 0) |
					   (Bit5.ReadValue(context) ? 32 : 0) |
					   (Bit6.ReadValue(context) ? 64 : 0) |
					   (Bit7.ReadValue(context) ? 128 : 0) |
					   (Bit8.ReadValue(context) ? 256 : 0) |
					   (Bit9.ReadValue(context) ? 512 : 0) |
					   (Bit10.ReadValue(context) ? 1024 : 0) |
					   (Bit11.ReadValue(context) ? 2048 : 0) |
					   (Bit12.ReadValue(context) ? 4096 : 0) |
					   (Bit13.ReadValue(context) ? 8192 : 0) |
					   (Bit14.ReadValue(context) ? 16384 : 0) |
					   (Bit15.ReadValue(context) ? 32768 : 0) |
					   (Bit16.ReadValue(context) ? (1u << 16) : 0) |
					   (Bit17.ReadValue(context) ? (1u << 17) : 0) |
					   (Bit18.ReadValue(context) ? (1u << 18) : 0) |
					   (Bit19.ReadValue(context) ? (1u << 19) : 0) |
					   (Bit20.ReadValue(context) ? (1u << 20) : 0) |
					   (Bit21.ReadValue(context) ? (1u << 21) : 0) |
					   (Bit22.ReadValue(context) ? (1u << 22) : 0) |
					   (Bit23.ReadValue(context) ? (1u << 23) : 0) |
					   (Bit24.ReadValue(context) ? (1u << 24) : 0) |
					   (Bit25.ReadValue(context) ? (1u << 25) : 0) |
					   (Bit26.ReadValue(context) ? (1u << 26) : 0) |
					   (Bit27.ReadValue(context) ? (1u << 27) : 0) |
					   (Bit28.ReadValue(context) ? (1u << 28) : 0) |
					   (Bit29.ReadValue(context) ? (1u << 29) : 0) |
					   (Bit30.ReadValue(context) ? (1u << 30) : 0) |
					   (Bit31.ReadValue(context) ? (1U << 31) : 0) |
					   (Bit32.ReadValue(context) ? 1L << 32 : 0) |
					   (Bit33.ReadValue(context) ? 1L << 33 : 0) |
					   (Bit34.ReadValue(context) ? 1L << 34 : 0) |
					   (Bit35.ReadValue(context) ? 1L << 35 : 0) |
					   (Bit36.ReadValue(context) ? 1L << 36 : 0) |
					   (Bit37.ReadValue(context) ? 1L << 37 : 0) |
					   (Bit38.ReadValue(context) ? 1L << 38 : 0) |
					   (Bit39.ReadValue(context) ? 1L << 39 : 0) |
					   (Bit40.ReadValue(context) ? 1L << 40 : 0) |
					   (Bit41.ReadValue(context) ? 1L << 41 : 0) |
					   (Bit42.ReadValue(context) ? 1L << 42 : 0) |
					   (Bit43.ReadValue(context) ? 1L << 43 : 0) |
					   (Bit44.ReadValue(context) ? 1L << 44 : 0) |
					   (Bit45.ReadValue(context) ? 1L << 45 : 0) |
					   (Bit46.ReadValue(context) ? 1L << 46 : 0) |
					   (Bit47.ReadValue(context) ? 1L << 47 : 0) |
					   (Bit48.ReadValue(context) ? 1L << 48 : 0) |
					   (Bit49.ReadValue(context) ? 1L << 49 : 0) |
					   (Bit50.ReadValue(context) ? 1L << 50 : 0) |
					   (Bit51.ReadValue(context) ? 1L << 51 : 0) |
					   (Bit52.ReadValue(context) ? 1L << 52 : 0) |
					   (Bit53.ReadValue(context) ? 1L << 53 : 0) |
					   (Bit54.ReadValue(context) ? 1L << 54 : 0) |
					   (Bit55.ReadValue(context) ? 1L << 55 : 0) |
					   (Bit56.ReadValue(context) ? 1L << 56 : 0) |
					   (Bit57.ReadValue(context) ? 1L << 57 : 0) |
					   (Bit58.ReadValue(context) ? 1L << 58 : 0) |
					   (Bit59.ReadValue(context) ? 1L << 59 : 0) |
					   (Bit60.ReadValue(context) ? 1L << 60 : 0) |
					   (Bit61.ReadValue(context) ? 1L << 61 : 0) |
					   (Bit62.ReadValue(context) ? 1L << 62 : 0) |
					   (Bit63.ReadValue(context) ? 1L << 63 : 0));
	}
}
