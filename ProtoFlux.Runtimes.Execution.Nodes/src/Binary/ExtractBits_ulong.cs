/*
 * Splits one 64-bit unsigned input into 64 boolean outputs, one per bit position. The constructor
 * creates every output with this node passed in, and ComputeOutputs later reads the input from the
 * execution context and writes each output by masking the value with a single power of two. Output
 * BitN carries bit N counting from the least significant end, so for an input of 5 (binary 101)
 * Bit0 and Bit2 are true and the other 62 are false. The node keeps no state between evaluations,
 * so each result depends only on the value read in that call.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Binary;
/// <summary>
/// These attributes are metadata only, and nothing in ComputeOutputs reads them, so changing them
/// does not change the bit extraction.
/// </summary>
[NodeCategory("Utility/Binary")]
[NodeName("Extract Bits ulong", false)]
public sealed class ExtractBits_ulong : VoidNode<ExecutionContext> {
	/// <summary>
	/// The single input. Unlike the outputs, it is not readonly and is not assigned in the
	/// constructor. ComputeOutputs does not touch this field directly but reads argument index 0
	/// from the context, and this is the only argument the class declares.
	/// </summary>
	public ValueArgument<ulong> Integer;
	/// <summary>
	/// Least significant bit, true exactly when the input is odd.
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
	/// Highest bit of the lower 32-bit half, tested with mask 2147483648, which is 2^31.
	/// </summary>
	public readonly ValueOutput<bool> Bit31;
	/// <summary>
	/// First bit of the upper half, which only inputs of 4294967296 (2^32) or more can set.
	/// </summary>
	public readonly ValueOutput<bool> Bit32;
	public readonly ValueOutput<bool> Bit33;
	public readonly ValueOutput<bool> Bit34;
	public readonly ValueOutput<bool> Bit35;
	public readonly ValueOutput<bool> Bit36;
	public readonly ValueOutput<bool> Bit37;
	public readonly ValueOutput<bool> Bit38;
	public readonly ValueOutput<bool> Bit39;
	public readonly ValueOutput<bool> Bit40;
	public readonly ValueOutput<bool> Bit41;
	public readonly ValueOutput<bool> Bit42;
	public readonly ValueOutput<bool> Bit43;
	public readonly ValueOutput<bool> Bit44;
	public readonly ValueOutput<bool> Bit45;
	public readonly ValueOutput<bool> Bit46;
	public readonly ValueOutput<bool> Bit47;
	public readonly ValueOutput<bool> Bit48;
	public readonly ValueOutput<bool> Bit49;
	public readonly ValueOutput<bool> Bit50;
	public readonly ValueOutput<bool> Bit51;
	public readonly ValueOutput<bool> Bit52;
	public readonly ValueOutput<bool> Bit53;
	public readonly ValueOutput<bool> Bit54;
	public readonly ValueOutput<bool> Bit55;
	public readonly ValueOutput<bool> Bit56;
	public readonly ValueOutput<bool> Bit57;
	public readonly ValueOutput<bool> Bit58;
	public readonly ValueOutput<bool> Bit59;
	public readonly ValueOutput<bool> Bit60;
	public readonly ValueOutput<bool> Bit61;
	public readonly ValueOutput<bool> Bit62;
	/// <summary>
	/// Most significant bit, true for any input of 9223372036854775808 (2^63) or more.
	/// </summary>
	public readonly ValueOutput<bool> Bit63;

	/// <summary>
	/// Reads the input once and then performs 64 independent tests, each writing its own output
	/// into the same context. The writes run from Bit0 up to Bit63, but none depends on another. An
	/// input of 0 makes every output false, and ulong.MaxValue makes every output true.
	/// </summary>
	protected override void ComputeOutputs(ExecutionContext context) {
		// Kept in a local so that all 64 tests see the same value instead of reading the context
		// again for each bit.
		ulong value = ExecutionContextExtensions.ReadValue<ulong>(0, context);
		// Every line below follows the pattern (value & 2^N) != 0: the and keeps only bit N, so
		// the result is nonzero exactly when that bit is set. For value 6, 6 & 1 = 0 gives false
		// here, while 6 & 2 = 2 makes Bit1 true.
		Bit0.Write((value & 1ul) != 0ul, context);
		Bit1.Write((value & 2ul) != 0ul, context);
		Bit2.Write((value & 4ul) != 0ul, context);
		Bit3.Write((value & 8ul) != 0ul, context);
		Bit4.Write((value & 16ul) != 0ul, context);
		Bit5.Write((value & 32ul) != 0ul, context);
		Bit6.Write((value & 64ul) != 0ul, context);
		Bit7.Write((value & 128ul) != 0ul, context);
		Bit8.Write((value & 256ul) != 0ul, context);
		Bit9.Write((value & 512ul) != 0ul, context);
		Bit10.Write((value & 1024ul) != 0ul, context);
		Bit11.Write((value & 2048ul) != 0ul, context);
		Bit12.Write((value & 4096ul) != 0ul, context);
		Bit13.Write((value & 8192ul) != 0ul, context);
		Bit14.Write((value & 16384ul) != 0ul, context);
		Bit15.Write((value & 32768ul) != 0ul, context);
		Bit16.Write((value & 65536ul) != 0ul, context);
		Bit17.Write((value & 131072ul) != 0ul, context);
		Bit18.Write((value & 262144ul) != 0ul, context);
		Bit19.Write((value & 524288ul) != 0ul, context);
		Bit20.Write((value & 1048576ul) != 0ul, context);
		Bit21.Write((value & 2097152ul) != 0ul, context);
		Bit22.Write((value & 4194304ul) != 0ul, context);
		Bit23.Write((value & 8388608ul) != 0ul, context);
		Bit24.Write((value & 16777216ul) != 0ul, context);
		Bit25.Write((value & 33554432ul) != 0ul, context);
		Bit26.Write((value & 67108864ul) != 0ul, context);
		Bit27.Write((value & 134217728ul) != 0ul, context);
		Bit28.Write((value & 268435456ul) != 0ul, context);
		Bit29.Write((value & 536870912ul) != 0ul, context);
		Bit30.Write((value & 1073741824ul) != 0ul, context);
		// For value 2147483648 (2^31), this is the only output from Bit0 through Bit31 that
		// becomes true.
		Bit31.Write((value & 2147483648ul) != 0ul, context);
		// From here on the masks need more than 32 bits. For value 4294967296, Bit32 is true while
		// Bit0 through Bit31 are all false.
		Bit32.Write((value & 4294967296ul) != 0ul, context);
		Bit33.Write((value & 8589934592ul) != 0ul, context);
		Bit34.Write((value & 17179869184ul) != 0ul, context);
		Bit35.Write((value & 34359738368ul) != 0ul, context);
		Bit36.Write((value & 68719476736ul) != 0ul, context);
		Bit37.Write((value & 137438953472ul) != 0ul, context);
		Bit38.Write((value & 274877906944ul) != 0ul, context);
		Bit39.Write((value & 549755813888ul) != 0ul, context);
		Bit40.Write((value & 1099511627776ul) != 0ul, context);
		Bit41.Write((value & 2199023255552ul) != 0ul, context);
		Bit42.Write((value & 4398046511104ul) != 0ul, context);
		Bit43.Write((value & 8796093022208ul) != 0ul, context);
		Bit44.Write((value & 17592186044416ul) != 0ul, context);
		Bit45.Write((value & 35184372088832ul) != 0ul, context);
		Bit46.Write((value & 70368744177664ul) != 0ul, context);
		Bit47.Write((value & 140737488355328ul) != 0ul, context);
		Bit48.Write((value & 281474976710656ul) != 0ul, context);
		Bit49.Write((value & 562949953421312ul) != 0ul, context);
		Bit50.Write((value & 1125899906842624ul) != 0ul, context);
		Bit51.Write((value & 2251799813685248ul) != 0ul, context);
		Bit52.Write((value & 4503599627370496ul) != 0ul, context);
		Bit53.Write((value & 9007199254740992ul) != 0ul, context);
		Bit54.Write((value & 18014398509481984ul) != 0ul, context);
		Bit55.Write((value & 36028797018963968ul) != 0ul, context);
		Bit56.Write((value & 72057594037927936ul) != 0ul, context);
		Bit57.Write((value & 144115188075855872ul) != 0ul, context);
		Bit58.Write((value & 288230376151711744ul) != 0ul, context);
		Bit59.Write((value & 576460752303423488ul) != 0ul, context);
		Bit60.Write((value & 1152921504606846976ul) != 0ul, context);
		Bit61.Write((value & 2305843009213693952ul) != 0ul, context);
		Bit62.Write((value & 4611686018427387904ul) != 0ul, context);
		// The top mask is 2^63, the largest power of two a ulong holds. Together the 64 masks
		// cover every bit exactly once, so no bit of the input is skipped or read twice.
		Bit63.Write((value & 9223372036854775808ul) != 0ul, context);
	}

	/// <summary>
	/// Each output is constructed with this node passed to its constructor. Because the fields are
	/// readonly they can only be set here, so all 64 must be created in the constructor before
	/// ComputeOutputs writes to them.
	/// </summary>
	public ExtractBits_ulong() {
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
		Bit32 = new ValueOutput<bool>(this);
		Bit33 = new ValueOutput<bool>(this);
		Bit34 = new ValueOutput<bool>(this);
		Bit35 = new ValueOutput<bool>(this);
		Bit36 = new ValueOutput<bool>(this);
		Bit37 = new ValueOutput<bool>(this);
		Bit38 = new ValueOutput<bool>(this);
		Bit39 = new ValueOutput<bool>(this);
		Bit40 = new ValueOutput<bool>(this);
		Bit41 = new ValueOutput<bool>(this);
		Bit42 = new ValueOutput<bool>(this);
		Bit43 = new ValueOutput<bool>(this);
		Bit44 = new ValueOutput<bool>(this);
		Bit45 = new ValueOutput<bool>(this);
		Bit46 = new ValueOutput<bool>(this);
		Bit47 = new ValueOutput<bool>(this);
		Bit48 = new ValueOutput<bool>(this);
		Bit49 = new ValueOutput<bool>(this);
		Bit50 = new ValueOutput<bool>(this);
		Bit51 = new ValueOutput<bool>(this);
		Bit52 = new ValueOutput<bool>(this);
		Bit53 = new ValueOutput<bool>(this);
		Bit54 = new ValueOutput<bool>(this);
		Bit55 = new ValueOutput<bool>(this);
		Bit56 = new ValueOutput<bool>(this);
		Bit57 = new ValueOutput<bool>(this);
		Bit58 = new ValueOutput<bool>(this);
		Bit59 = new ValueOutput<bool>(this);
		Bit60 = new ValueOutput<bool>(this);
		Bit61 = new ValueOutput<bool>(this);
		Bit62 = new ValueOutput<bool>(this);
		// Last of the 64 outputs. A field left unassigned here would be null when ComputeOutputs
		// calls Write on it.
		Bit63 = new ValueOutput<bool>(this);
	}
}
