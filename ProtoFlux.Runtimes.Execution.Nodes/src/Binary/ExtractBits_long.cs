/*
 * Splits a 64-bit integer into 64 separate boolean outputs, one per bit position. When the node
 * computes, it reads its single long input once and reinterprets it as an unsigned 64-bit value.
 * It then tests every bit from the least significant (Bit0) to the most significant (Bit63) with a
 * mask, writing true where the bit is set. The outputs are created once in the constructor and
 * only written during computation. Nothing is kept between computations, and each run overwrites
 * all 64 outputs from the current input.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.Binary;

	/// <summary>
	/// Registers the node under the Utility/Binary category with the display name Extract Bits
	/// long.
	/// </summary>
	[NodeCategory("Utility/Binary")]
	[NodeName("Extract Bits long", false)]
	public sealed class ExtractBits_long : VoidNode<ExecutionContext>
	{
		/// <summary>
		/// The value whose bits are split out. It is the only argument, and ComputeOutputs reads it
		/// through index 0. Negative values are accepted and show up with Bit63 set.
		/// </summary>
		public ValueArgument<long> Integer;
        /// <summary>
        /// Bit0 is the least significant bit, worth 1, and each following BitN carries the bit
        /// worth 2^N. These fields are readonly, so they are assigned only in the constructor.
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
        public readonly ValueOutput<bool> Bit31;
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
        /// Bit63 is the top bit, which for the signed input is the sign bit.
        /// </summary>
        public readonly ValueOutput<bool> Bit63;
        /// <summary>
        /// Computes all outputs from a single read of the input, so every bit reflects the same
        /// value. For example, Integer = 5 (binary 101) gives Bit0 and Bit2 true and every other
        /// output false, while Integer = -1 gives all 64 outputs true.
        /// </summary>
        protected override void ComputeOutputs(ExecutionContext context)
		{
			// Casting to ulong keeps the two's-complement bit pattern unchanged. A negative long
			// such as -2 becomes 0xFFFFFFFFFFFFFFFE, so the tests below see the same 64 bits with
			// no sign handling needed.
			var value = (ulong)0.ReadValue<long>(context);

			// Each line masks one bit: 1UL << N has only bit N set, so the AND is nonzero exactly
			// when that bit is set in the input. For example, with value 6 and N = 1, 6 & 2 = 2,
			// so Bit1 is true.
			Bit0.Write((value & (1UL << 0)) != 0, context);
			Bit1.Write((value & (1UL << 1)) != 0, context);
			Bit2.Write((value & (1UL << 2)) != 0, context);
			Bit3.Write((value & (1UL << 3)) != 0, context);
			Bit4.Write((value & (1UL << 4)) != 0, context);
			Bit5.Write((value & (1UL << 5)) != 0, context);
			Bit6.Write((value & (1UL << 6)) != 0, context);
			Bit7.Write((value & (1UL << 7)) != 0, context);

			// Blank lines split the outputs into groups of eight, so this group is the second
			// byte. For example, an input of 256 sets only Bit8 and leaves all other outputs
			// false.
			Bit8.Write((value & (1UL << 8)) != 0, context);
			Bit9.Write((value & (1UL << 9)) != 0, context);
			Bit10.Write((value & (1UL << 10)) != 0, context);
			Bit11.Write((value & (1UL << 11)) != 0, context);
			Bit12.Write((value & (1UL << 12)) != 0, context);
			Bit13.Write((value & (1UL << 13)) != 0, context);
			Bit14.Write((value & (1UL << 14)) != 0, context);
			Bit15.Write((value & (1UL << 15)) != 0, context);

			Bit16.Write((value & (1UL << 16)) != 0, context);
			Bit17.Write((value & (1UL << 17)) != 0, context);
			Bit18.Write((value & (1UL << 18)) != 0, context);
			Bit19.Write((value & (1UL << 19)) != 0, context);
			Bit20.Write((value & (1UL << 20)) != 0, context);
			Bit21.Write((value & (1UL << 21)) != 0, context);
			Bit22.Write((value & (1UL << 22)) != 0, context);
			Bit23.Write((value & (1UL << 23)) != 0, context);

			Bit24.Write((value & (1UL << 24)) != 0, context);
			Bit25.Write((value & (1UL << 25)) != 0, context);
			Bit26.Write((value & (1UL << 26)) != 0, context);
			Bit27.Write((value & (1UL << 27)) != 0, context);
			Bit28.Write((value & (1UL << 28)) != 0, context);
			Bit29.Write((value & (1UL << 29)) != 0, context);
			Bit30.Write((value & (1UL << 30)) != 0, context);
			Bit31.Write((value & (1UL << 31)) != 0, context);

			// From here on the mask is wider than 32 bits, and the 1UL literal keeps the shift 64
			// bits wide. With a plain int 1, C# takes the shift count modulo 32, so 1 << 32 would
			// equal 1 and Bit32 would just repeat Bit0.
			Bit32.Write((value & (1UL << 32)) != 0, context);
			Bit33.Write((value & (1UL << 33)) != 0, context);
			Bit34.Write((value & (1UL << 34)) != 0, context);
			Bit35.Write((value & (1UL << 35)) != 0, context);
			Bit36.Write((value & (1UL << 36)) != 0, context);
			Bit37.Write((value & (1UL << 37)) != 0, context);
			Bit38.Write((value & (1UL << 38)) != 0, context);
			Bit39.Write((value & (1UL << 39)) != 0, context);

			Bit40.Write((value & (1UL << 40)) != 0, context);
			Bit41.Write((value & (1UL << 41)) != 0, context);
			Bit42.Write((value & (1UL << 42)) != 0, context);
			Bit43.Write((value & (1UL << 43)) != 0, context);
			Bit44.Write((value & (1UL << 44)) != 0, context);
			Bit45.Write((value & (1UL << 45)) != 0, context);
			Bit46.Write((value & (1UL << 46)) != 0, context);
			Bit47.Write((value & (1UL << 47)) != 0, context);

			Bit48.Write((value & (1UL << 48)) != 0, context);
			Bit49.Write((value & (1UL << 49)) != 0, context);
			Bit50.Write((value & (1UL << 50)) != 0, context);
			Bit51.Write((value & (1UL << 51)) != 0, context);
			Bit52.Write((value & (1UL << 52)) != 0, context);
			Bit53.Write((value & (1UL << 53)) != 0, context);
			Bit54.Write((value & (1UL << 54)) != 0, context);
			Bit55.Write((value & (1UL << 55)) != 0, context);

			Bit56.Write((value & (1UL << 56)) != 0, context);
			Bit57.Write((value & (1UL << 57)) != 0, context);
			Bit58.Write((value & (1UL << 58)) != 0, context);
			Bit59.Write((value & (1UL << 59)) != 0, context);
			Bit60.Write((value & (1UL << 60)) != 0, context);
			Bit61.Write((value & (1UL << 61)) != 0, context);
			Bit62.Write((value & (1UL << 62)) != 0, context);
			// 1UL << 63 is 0x8000000000000000, so this output is true exactly when the original
			// long was negative.
			Bit63.Write((value & (1UL << 63)) != 0, context);
		}

		/// <summary>
		/// Creates each output with this node as its owner. Because the fields are readonly, this
		/// is the only place they can be assigned, so adding a BitN field needs a line here as well
		/// as a matching write in ComputeOutputs.
		/// </summary>
		public ExtractBits_long()
		{
			// Outputs are constructed in bit order, matching the field declarations and the order
			// in which ComputeOutputs writes them.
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
			// The last output, the sign bit. After this line every BitN field from 0 to 63 holds
			// its own ValueOutput instance.
			Bit63 = new ValueOutput<bool>(this);
		}
	}
