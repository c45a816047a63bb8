/*
 * Component-wise math nodes for two-component integer vectors (uint2, ulong2, int2, long2):
 * ping-pong, is-between and, for the signed types only, sign. Each node reads its inputs from the
 * execution context in Compute and hands them to one helper from Elements.Core, keeping no state
 * between calls. Ping-pong comes in three shapes per type: vector with vector, vector with scalar
 * length, and scalar with vector length. All three shapes share one overload key, and only the
 * vector-with-vector shape carries a display name. Is-between converts every input to float2
 * before comparing.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	/// <summary>
	/// Both inputs are vectors and are passed by readonly reference to the uint2 overload of
	/// PingPongSafe.
	/// </summary>
	[NodeName("Ping Pong", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Uint2 : ValueFunctionNode<ExecutionContext, uint2>
	{
		public ValueArgument<uint2> N;

		public ValueArgument<uint2> Length;

		protected override uint2 Compute(ExecutionContext context)
		{
			uint2 n = N.ReadValue(context);
			uint2 length = Length.ReadValue(context);
			// The explicit in modifier needs a variable, which is why each input is first copied
			// into a local.
			return n.PingPongSafe(in length);
		}
	}
	/// <summary>
	/// There is no NodeName here; the class adds a second shape under the Core.Math.PingPong key,
	/// with a scalar Length.
	/// </summary>
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Uint2_Uint : ValueFunctionNode<ExecutionContext, uint2>
	{
		public ValueArgument<uint2> N;

		public ValueArgument<uint> Length;

		protected override uint2 Compute(ExecutionContext context)
		{
			uint2 n = N.ReadValue(context);
			uint length = Length.ReadValue(context);
			// The scalar length goes to a PingPongSafe overload that takes it by value, not by in
			// reference.
			return n.PingPongSafe(length);
		}
	}
	/// <summary>
	/// Scalar N with vector Length: N is turned into a uint2 by the explicit cast so the
	/// vector-length overload can be reused.
	/// </summary>
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Uint_Uint2 : ValueFunctionNode<ExecutionContext, uint2>
	{
		public ValueArgument<uint> N;

		public ValueArgument<uint2> Length;

		protected override uint2 Compute(ExecutionContext context)
		{
			uint n = N.ReadValue(context);
			uint2 length = Length.ReadValue(context);
			return ((uint2)n).PingPongSafe(in length);
		}
	}
	/// <summary>
	/// Compares in floating point: Value, Min and Max are each converted to float2 through an
	/// implicit conversion, then passed to float2.IsBetween.
	/// </summary>
	[NodeName("Is Between", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.IsBetween")]
	public class IsBetween_Uint2 : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<uint2> Value;

		public ValueArgument<uint2> Min;

		public ValueArgument<uint2> Max;

		protected override bool Compute(ExecutionContext context)
		{
			uint2 value = Value.ReadValue(context);
			// One uint2 local is reused for all three reads, so each value must be converted to
			// float2 before the next read overwrites it.
			float2 value2 = value;
			value = Min.ReadValue(context);
			float2 b = value;
			value = Max.ReadValue(context);
			// float has a 24-bit significand, so components above 16777216 are rounded before
			// comparing; for example, 16777217 becomes 16777216.
			float2 max = value;
			return value2.IsBetween(in b, in max);
		}
	}
	/// <summary>
	/// The same three ping-pong shapes and float-based is-between as the uint2 group, here for
	/// ulong2.
	/// </summary>
	[NodeName("Ping Pong", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
	{
		public ValueArgument<ulong2> N;

		public ValueArgument<ulong2> Length;

		protected override ulong2 Compute(ExecutionContext context)
		{
			ulong2 n = N.ReadValue(context);
			ulong2 length = Length.ReadValue(context);
			return n.PingPongSafe(in length);
		}
	}
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Ulong2_Ulong : ValueFunctionNode<ExecutionContext, ulong2>
	{
		public ValueArgument<ulong2> N;

		public ValueArgument<ulong> Length;

		protected override ulong2 Compute(ExecutionContext context)
		{
			ulong2 n = N.ReadValue(context);
			ulong length = Length.ReadValue(context);
			return n.PingPongSafe(length);
		}
	}
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Ulong_Ulong2 : ValueFunctionNode<ExecutionContext, ulong2>
	{
		public ValueArgument<ulong> N;

		public ValueArgument<ulong2> Length;

		protected override ulong2 Compute(ExecutionContext context)
		{
			ulong n = N.ReadValue(context);
			ulong2 length = Length.ReadValue(context);
			// The explicit cast from ulong to ulong2 lets a scalar N use the vector-length
			// overload.
			return ((ulong2)n).PingPongSafe(in length);
		}
	}
	/// <summary>
	/// ulong components beyond 16777216 can round to the same float in the float2 conversion, so
	/// near-equal values and bounds may compare as equal.
	/// </summary>
	[NodeName("Is Between", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.IsBetween")]
	public class IsBetween_Ulong2 : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<ulong2> Value;

		public ValueArgument<ulong2> Min;

		public ValueArgument<ulong2> Max;

		protected override bool Compute(ExecutionContext context)
		{
			ulong2 value = Value.ReadValue(context);
			float2 value2 = value;
			value = Min.ReadValue(context);
			float2 b = value;
			value = Max.ReadValue(context);
			float2 max = value;
			return value2.IsBetween(in b, in max);
		}
	}
	/// <summary>
	/// Only the signed vector types get a Sign node; the result is whatever int2.Sign returns, in
	/// the same vector type as the input.
	/// </summary>
	[NodeName("Sign", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Sign")]
	public class Sign_Int2 : ValueFunctionNode<ExecutionContext, int2>
	{
		public ValueArgument<int2> N;

		protected override int2 Compute(ExecutionContext context)
		{
			int2 n = N.ReadValue(context);
			return n.Sign();
		}
	}
	/// <summary>
	/// Signed int2 ping-pong in the same three shapes; negative N or Length components go to
	/// PingPongSafe unchanged.
	/// </summary>
	[NodeName("Ping Pong", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Int2 : ValueFunctionNode<ExecutionContext, int2>
	{
		public ValueArgument<int2> N;

		public ValueArgument<int2> Length;

		protected override int2 Compute(ExecutionContext context)
		{
			int2 n = N.ReadValue(context);
			int2 length = Length.ReadValue(context);
			return n.PingPongSafe(in length);
		}
	}
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Int2_Int : ValueFunctionNode<ExecutionContext, int2>
	{
		public ValueArgument<int2> N;

		public ValueArgument<int> Length;

		protected override int2 Compute(ExecutionContext context)
		{
			int2 n = N.ReadValue(context);
			int length = Length.ReadValue(context);
			return n.PingPongSafe(length);
		}
	}
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Int_Int2 : ValueFunctionNode<ExecutionContext, int2>
	{
		public ValueArgument<int> N;

		public ValueArgument<int2> Length;

		protected override int2 Compute(ExecutionContext context)
		{
			int n = N.ReadValue(context);
			int2 length = Length.ReadValue(context);
			return ((int2)n).PingPongSafe(in length);
		}
	}
	/// <summary>
	/// int components with magnitude up to 16777216 convert exactly into float2, so within that
	/// range the float comparison matches integer order.
	/// </summary>
	[NodeName("Is Between", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.IsBetween")]
	public class IsBetween_Int2 : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<int2> Value;

		public ValueArgument<int2> Min;

		public ValueArgument<int2> Max;

		protected override bool Compute(ExecutionContext context)
		{
			int2 value = Value.ReadValue(context);
			float2 value2 = value;
			value = Min.ReadValue(context);
			float2 b = value;
			value = Max.ReadValue(context);
			float2 max = value;
			return value2.IsBetween(in b, in max);
		}
	}
	/// <summary>
	/// Same as the int2 sign node but over long2, and the result keeps the long2 type.
	/// </summary>
	[NodeName("Sign", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Sign")]
	public class Sign_Long2 : ValueFunctionNode<ExecutionContext, long2>
	{
		public ValueArgument<long2> N;

		protected override long2 Compute(ExecutionContext context)
		{
			long2 n = N.ReadValue(context);
			return n.Sign();
		}
	}
	/// <summary>
	/// long2 ping-pong in the same three shapes as the other integer types.
	/// </summary>
	[NodeName("Ping Pong", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Long2 : ValueFunctionNode<ExecutionContext, long2>
	{
		public ValueArgument<long2> N;

		public ValueArgument<long2> Length;

		protected override long2 Compute(ExecutionContext context)
		{
			long2 n = N.ReadValue(context);
			long2 length = Length.ReadValue(context);
			return n.PingPongSafe(in length);
		}
	}
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Long2_Long : ValueFunctionNode<ExecutionContext, long2>
	{
		public ValueArgument<long2> N;

		public ValueArgument<long> Length;

		protected override long2 Compute(ExecutionContext context)
		{
			long2 n = N.ReadValue(context);
			long length = Length.ReadValue(context);
			return n.PingPongSafe(length);
		}
	}
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Long_Long2 : ValueFunctionNode<ExecutionContext, long2>
	{
		public ValueArgument<long> N;

		public ValueArgument<long2> Length;

		protected override long2 Compute(ExecutionContext context)
		{
			long n = N.ReadValue(context);
			long2 length = Length.ReadValue(context);
			return ((long2)n).PingPongSafe(in length);
		}
	}
	/// <summary>
	/// long2 inputs also go through float2, so long values far outside the exact float integer
	/// range are compared after rounding.
	/// </summary>
	[NodeName("Is Between", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.IsBetween")]
	public class IsBetween_Long2 : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<long2> Value;

		public ValueArgument<long2> Min;

		public ValueArgument<long2> Max;

		protected override bool Compute(ExecutionContext context)
		{
			long2 value = Value.ReadValue(context);
			float2 value2 = value;
			value = Min.ReadValue(context);
			float2 b = value;
			value = Max.ReadValue(context);
			float2 max = value;
			return value2.IsBetween(in b, in max);
		}
	}
}
