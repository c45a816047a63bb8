/*
 * Packs sixty-four boolean inputs into one 64-bit signed integer, with input n becoming bit n.
 * This lets separate flags be handled as a single long value. Compute reads each input by index
 * through the context and ORs the matching power of two into the result. The low thirty-two bits
 * are built with 32-bit arithmetic and then widened without sign extension before the high bits
 * are added. Two small interfaces follow: one that turns a value of any type into an object, and
 * one that exposes a CultureInfo.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Binary
{
	[NodeCategory("Utility/Binary")]
	[NodeName("Compose Bits long")]
	public sealed class ComposeBits_long : ValueFunctionNode<ExecutionContext, long>
	{
		/// <summary>
		/// Sixty-four inputs are declared in order from Bit0 to Bit63. Compute reads its arguments
		/// by the indices 0 through 63 rather than through these field names.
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

		public ValueArgument<bool> Bit63;

		/// <summary>
		/// Each input adds its weight only when it reads true. All false gives 0, and all true
		/// gives -1, because every bit, the sign bit included, is then set.
		/// </summary>
		protected override long Compute(ExecutionContext context)
		{
			// The first thirty-two terms use int constants, and bit 31's weight is int.MinValue,
			// so that group is cast to uint before long to avoid sign extension. For example, with
			// only input 31 true the group is the int -2147483648, which becomes the uint
			// 2147483648 and then the positive long 2147483648. A direct int-to-long cast would
			// have set all thirty-two upper bits as well. Inputs 32 to 62 add long powers of two,
			// and input 63 adds long.MinValue, so inputs 0 and 63 alone give 1 | long.MinValue =
			// -9223372036854775807.
			return (long)((uint)((0.ReadValue<bool>(context) ? 1 : 0) | (1.ReadValue<bool>(context) ? 2 : 0) | (2.ReadValue<bool>(context) ? 4 : 0) | (3.ReadValue<bool>(context) ? 8 : 0) | (4.ReadValue<bool>(context) ? 16 : 0) | (5.ReadValue<bool>(context) ? 32 : 0) | (6.ReadValue<bool>(context) ? 64 : 0) | (7.ReadValue<bool>(context) ? 128 : 0) | (8.ReadValue<bool>(context) ? 256 : 0) | (9.ReadValue<bool>(context) ? 512 : 0) | (10.ReadValue<bool>(context) ? 1024 : 0) | (11.ReadValue<bool>(context) ? 2048 : 0) | (12.ReadValue<bool>(context) ? 4096 : 0) | (13.ReadValue<bool>(context) ? 8192 : 0) | (14.ReadValue<bool>(context) ? 16384 : 0) | (15.ReadValue<bool>(context) ? 32768 : 0) | (16.ReadValue<bool>(context) ? 65536 : 0) | (17.ReadValue<bool>(context) ? 131072 : 0) | (18.ReadValue<bool>(context) ? 262144 : 0) | (19.ReadValue<bool>(context) ? 524288 : 0) | (20.ReadValue<bool>(context) ? 1048576 : 0) | (21.ReadValue<bool>(context) ? 2097152 : 0) | (22.ReadValue<bool>(context) ? 4194304 : 0) | (23.ReadValue<bool>(context) ? 8388608 : 0) | (24.ReadValue<bool>(context) ? 16777216 : 0) | (25.ReadValue<bool>(context) ? 33554432 : 0) | (26.ReadValue<bool>(context) ? 67108864 : 0) | (27.ReadValue<bool>(context) ? 134217728 : 0) | (28.ReadValue<bool>(context) ? 268435456 : 0) | (29.ReadValue<bool>(context) ? 536870912 : 0) | (30.ReadValue<bool>(context) ? 1073741824 : 0) | (31.ReadValue<bool>(context) ? int.MinValue : 0))) | (32.ReadValue<bool>(context) ? 4294967296L : 0L) | (33.ReadValue<bool>(context) ? 8589934592L : 0L) | (34.ReadValue<bool>(context) ? 17179869184L : 0L) | (35.ReadValue<bool>(context) ? 34359738368L : 0L) | (36.ReadValue<bool>(context) ? 68719476736L : 0L) | (37.ReadValue<bool>(context) ? 137438953472L : 0L) | (38.ReadValue<bool>(context) ? 274877906944L : 0L) | (39.ReadValue<bool>(context) ? 549755813888L : 0L) | (40.ReadValue<bool>(context) ? 1099511627776L : 0L) | (41.ReadValue<bool>(context) ? 2199023255552L : 0L) | (42.ReadValue<bool>(context) ? 4398046511104L : 0L) | (43.ReadValue<bool>(context) ? 8796093022208L : 0L) | (44.ReadValue<bool>(context) ? 17592186044416L : 0L) | (45.ReadValue<bool>(context) ? 35184372088832L : 0L) | (46.ReadValue<bool>(context) ? 70368744177664L : 0L) | (47.ReadValue<bool>(context) ? 140737488355328L : 0L) | (48.ReadValue<bool>(context) ? 281474976710656L : 0L) | (49.ReadValue<bool>(context) ? 562949953421312L : 0L) | (50.ReadValue<bool>(context) ? 1125899906842624L : 0L) | (51.ReadValue<bool>(context) ? 2251799813685248L : 0L) | (52.ReadValue<bool>(context) ? 4503599627370496L : 0L) | (53.ReadValue<bool>(context) ? 9007199254740992L : 0L) | (54.ReadValue<bool>(context) ? 18014398509481984L : 0L) | (55.ReadValue<bool>(context) ? 36028797018963968L : 0L) | (56.ReadValue<bool>(context) ? 72057594037927936L : 0L) | (57.ReadValue<bool>(context) ? 144115188075855872L : 0L) | (58.ReadValue<bool>(context) ? 288230376151711744L : 0L) | (59.ReadValue<bool>(context) ? 576460752303423488L : 0L) | (60.ReadValue<bool>(context) ? 1152921504606846976L : 0L) | (61.ReadValue<bool>(context) ? 2305843009213693952L : 0L) | (62.ReadValue<bool>(context) ? 4611686018427387904L : 0L) | (63.ReadValue<bool>(context) ? long.MinValue : 0L);
		}
	}
}

namespace ProtoFlux.Nodes.Core
{
	/// <summary>
	/// A generic method that accepts a value of any type T, value types included, and returns an
	/// object.
	/// </summary>
	public interface IToStringWrapper
	{
		object WrapToString<T>(T value);
	}

	/// <summary>
	/// Exposes a CultureInfo through a get-only property, so callers can read the culture through
	/// this interface but cannot set it.
	/// </summary>
	public interface ICultureProvider
	{
		System.Globalization.CultureInfo GetActiveCulture { get; }
	}
}
