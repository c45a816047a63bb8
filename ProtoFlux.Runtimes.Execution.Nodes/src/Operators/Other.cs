/*
 * These stateless nodes cover float near-equality tests, 32-bit int shifts and rotates, and
 * two-input bitwise logic, shifts and rotates on 64-bit long values. Each Compute reads its inputs
 * in declaration order and returns one value. The shift nodes use the built-in C# operators, so
 * the shift count is masked to its low 5 bits for int and its low 6 bits for long. Rotations and
 * the tolerance comparison are delegated to MathX. Among the two-input long nodes, only AND and
 * NAND declare defaults of -1 for their inputs.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.CompilerExt;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators")]
	[NodeName("≈", false)]
	[NodeOverload("Core.Operators.Approximately")]
	public class Approximately_Float : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<float> A;

		public ValueArgument<float> B;

		public ValueArgument<float> Epsilon;

		/// <summary>
		/// The default tolerance of 0.000001 is used when Epsilon is not set otherwise. The
		/// comparison itself is done by MathX.Approximately.
		/// </summary>
		public static float EpsilonDefault => 1E-06f;

		protected override bool Compute(ExecutionContext context)
		{
			return MathX.Approximately(A.ReadValue(context), B.ReadValue(context), Epsilon.ReadValue(context));
		}
	}

	[NodeCategory("Operators")]
	[NodeName("!≈", false)]
	[NodeOverload("Core.Operators.ApproximatelyNot")]
	public class ApproximatelyNot_Float : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<float> A;

		public ValueArgument<float> B;

		public ValueArgument<float> Epsilon;

		public static float EpsilonDefault => 1E-06f;

		/// <summary>
		/// This is the exact negation of Approximately_Float, so for the same A, B and Epsilon
		/// exactly one of the two nodes returns true.
		/// </summary>
		protected override bool Compute(ExecutionContext context)
		{
			return !MathX.Approximately(A.ReadValue(context), B.ReadValue(context), Epsilon.ReadValue(context));
		}
	}
}
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators/Boolean")]
	[NodeName("<<", true)]
	[NodeOverload("Core.Operators.ShiftLeft")]
	public class ShiftLeft_Int : ValueFunctionNode<ExecutionContext, int>
	{
		public ValueArgument<int> A;

		public ValueArgument<int> Shift;

		protected override int Compute(ExecutionContext context)
		{
			// C# masks an int shift count to its low 5 bits, so 1 << 33 gives 2 and 1 << 32 gives
			// 1.
			return A.ReadValue(context) << Shift.ReadValue(context);
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName(">>", true)]
	[NodeOverload("Core.Operators.ShiftRight")]
	public class ShiftRight_Int : ValueFunctionNode<ExecutionContext, int>
	{
		public ValueArgument<int> A;

		public ValueArgument<int> Shift;

		protected override int Compute(ExecutionContext context)
		{
			// This is an arithmetic shift, so the sign bit is copied in from the left: -8 >> 1
			// gives -4. The count is masked to 5 bits, as in ShiftLeft_Int.
			return A.ReadValue(context) >> Shift.ReadValue(context);
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("ROL", true)]
	[NodeOverload("Core.Operators.RotateLeft")]
	public class RotateLeft_Int : ValueFunctionNode<ExecutionContext, int>
	{
		public ValueArgument<int> A;

		public ValueArgument<int> Rotate;

		protected override int Compute(ExecutionContext context)
		{
			// This reads the 32-bit value and the count, and passes both to MathX.RotateLeft.
			return MathX.RotateLeft(A.ReadValue(context), Rotate.ReadValue(context));
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("ROR", true)]
	[NodeOverload("Core.Operators.RotateRight")]
	public class RotateRight_Int : ValueFunctionNode<ExecutionContext, int>
	{
		public ValueArgument<int> A;

		public ValueArgument<int> Rotate;

		protected override int Compute(ExecutionContext context)
		{
			// This reads the 32-bit value and the count, and passes both to MathX.RotateRight.
			return MathX.RotateRight(A.ReadValue(context), Rotate.ReadValue(context));
		}
	}

	/// <summary>
	/// Both inputs default to -1, which has every bit set. If one side is unconnected, the other
	/// input passes through unchanged.
	/// </summary>
	[NodeCategory("Operators/Boolean")]
	[NodeName("AND", true)]
	[NodeOverload("Core.Operators.AND")]
	public class AND_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public ValueArgument<long> A;

		public ValueArgument<long> B;

		public static long ADefault => -1;

		public static long BDefault => -1;

		protected override long Compute(ExecutionContext context)
		{
			return A.ReadValue(context) & B.ReadValue(context);
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("OR", true)]
	[NodeOverload("Core.Operators.OR")]
	public class OR_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public ValueArgument<long> A;

		public ValueArgument<long> B;

		protected override long Compute(ExecutionContext context)
		{
			// No defaults are declared for A and B here, unlike AND_Long.
			return A.ReadValue(context) | B.ReadValue(context);
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("XOR", true)]
	[NodeOverload("Core.Operators.XOR")]
	public class XOR_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public ValueArgument<long> A;

		public ValueArgument<long> B;

		protected override long Compute(ExecutionContext context)
		{
			return A.ReadValue(context) ^ B.ReadValue(context);
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("NOT", true)]
	[NodeOverload("Core.Operators.NOT")]
	public class NOT_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public ValueArgument<long> A;

		protected override long Compute(ExecutionContext context)
		{
			// In two's complement, ~x equals -x - 1, so 0 gives -1 and 5 gives -6.
			return ~A.ReadValue(context);
		}
	}

	/// <summary>
	/// Inputs default to -1, so two unconnected inputs give ~(-1) = 0.
	/// </summary>
	[NodeCategory("Operators/Boolean")]
	[NodeName("NAND", true)]
	[NodeOverload("Core.Operators.NAND")]
	public class NAND_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public ValueArgument<long> A;

		public ValueArgument<long> B;

		public static long ADefault => -1;

		public static long BDefault => -1;

		protected override long Compute(ExecutionContext context)
		{
			return ~(A.ReadValue(context) & B.ReadValue(context));
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("NOR", true)]
	[NodeOverload("Core.Operators.NOR")]
	public class NOR_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public ValueArgument<long> A;

		public ValueArgument<long> B;

		protected override long Compute(ExecutionContext context)
		{
			// For A = 6 and B = 3, the OR is 7, so the result is ~7 = -8.
			return ~(A.ReadValue(context) | B.ReadValue(context));
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("XNOR", true)]
	[NodeOverload("Core.Operators.XNOR")]
	public class XNOR_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public ValueArgument<long> A;

		public ValueArgument<long> B;

		protected override long Compute(ExecutionContext context)
		{
			// For A = 5 and B = 3, the XOR is 6, so the result is ~6 = -7.
			return ~(A.ReadValue(context) ^ B.ReadValue(context));
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("<<", true)]
	[NodeOverload("Core.Operators.ShiftLeft")]
	public class ShiftLeft_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public ValueArgument<long> A;

		/// <summary>
		/// The count is an int even though A is long. C# masks it to its low 6 bits, so 1L &lt;&lt;
		/// 65 gives 2.
		/// </summary>
		public ValueArgument<int> Shift;

		protected override long Compute(ExecutionContext context)
		{
			return A.ReadValue(context) << Shift.ReadValue(context);
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName(">>", true)]
	[NodeOverload("Core.Operators.ShiftRight")]
	public class ShiftRight_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public ValueArgument<long> A;

		public ValueArgument<int> Shift;

		protected override long Compute(ExecutionContext context)
		{
			// The shift is arithmetic because A is signed, so -16L >> 2 gives -4L.
			return A.ReadValue(context) >> Shift.ReadValue(context);
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("ROL", true)]
	[NodeOverload("Core.Operators.RotateLeft")]
	public class RotateLeft_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public ValueArgument<long> A;

		public ValueArgument<int> Rotate;

		protected override long Compute(ExecutionContext context)
		{
			// The long value and the int count are passed to the 64-bit MathX.RotateLeft.
			return MathX.RotateLeft(A.ReadValue(context), Rotate.ReadValue(context));
		}
	}

	[NodeCategory("Operators/Boolean")]
	[NodeName("ROR", true)]
	[NodeOverload("Core.Operators.RotateRight")]
	public class RotateRight_Long : ValueFunctionNode<ExecutionContext, long>
	{
		public ValueArgument<long> A;

		public ValueArgument<int> Rotate;

		protected override long Compute(ExecutionContext context)
		{
			// The long value and the int count are passed to the 64-bit MathX.RotateRight.
			return MathX.RotateRight(A.ReadValue(context), Rotate.ReadValue(context));
		}
	}
}
