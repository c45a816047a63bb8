/*
 * Exposes MathX operations on three-component integer and float vectors as ProtoFlux value nodes,
 * one class per operation and element type. Each Compute reads its inputs from the
 * ExecutionContext into locals, passes them to a single MathX call and returns that call's result,
 * keeping no state between evaluations. The Is Between nodes for uint3, ulong3, int3 and long3
 * convert every input to float3 before comparing, and return a bool rather than a vector. Ping
 * Pong has three shapes for ulong, int and long: vector with vector, vector with scalar Length,
 * and scalar N with vector Length, all under the same overload key. Sign on float3 passes its
 * input through FilterNaN before taking the sign.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// Checks a uint3 against Min and Max by converting all three to float3 first, so the test runs on
/// float components; values above 16777216 can round, for example 16777217 becomes 16777216 and can
/// no longer be told apart from a Max of 16777216.
/// </summary>
[NodeName("Is Between", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.IsBetween")]
public class IsBetween_Uint3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<uint3> Value;

	public ValueArgument<uint3> Min;

	public ValueArgument<uint3> Max;

	protected override bool Compute(ExecutionContext context)
	{
		uint3 value = context.ReadValue(Value);
		float3 value2 = value;
		uint3 value3 = context.ReadValue(Min);
		// Min and Max are held in float3 locals because they are passed by ref, which needs a
		// variable of the exact parameter type; passing these locals means MathX can only touch
		// the copies, not the node inputs.
		float3 b = value3;
		uint3 value4 = context.ReadValue(Max);
		float3 max = value4;
		return MathX.IsBetween(value2, ref b, ref max);
	}
}
/// <summary>
/// Passes both ulong3 inputs to MathX.PingPongSafe by ref and returns its ulong3 result as the
/// node's output.
/// </summary>
[NodeName("Ping Pong", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.PingPong")]
public class PingPong_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong3> N;

	public ValueArgument<ulong3> Length;

	protected override ulong3 Compute(ExecutionContext context)
	{
		ulong3 value = context.ReadValue(N);
		ulong3 value2 = context.ReadValue(Length);
		return MathX.PingPongSafe(ref value, ref value2);
	}
}
/// <summary>
/// Carries no NodeName, unlike PingPong_Ulong3, but shares its Core.Math.PingPong overload key;
/// Length is a single ulong, so N goes by ref while Length goes by value to a different
/// PingPongSafe overload.
/// </summary>
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.PingPong")]
public class PingPong_Ulong3_Ulong : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong3> N;

	public ValueArgument<ulong> Length;

	protected override ulong3 Compute(ExecutionContext context)
	{
		ulong3 value = context.ReadValue(N);
		ulong value2 = context.ReadValue(Length);
		return MathX.PingPongSafe(ref value, value2);
	}
}
/// <summary>
/// Mirror of the previous node: N is a single ulong passed by value and Length is the ulong3 passed
/// by ref, so the result is still a ulong3.
/// </summary>
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.PingPong")]
public class PingPong_Ulong_Ulong3 : ValueFunctionNode<ExecutionContext, ulong3>
{
	public ValueArgument<ulong> N;

	public ValueArgument<ulong3> Length;

	protected override ulong3 Compute(ExecutionContext context)
	{
		ulong value = context.ReadValue(N);
		ulong3 value2 = context.ReadValue(Length);
		return MathX.PingPongSafe(value, ref value2);
	}
}
/// <summary>
/// Same float3 conversion as the uint3 version, with the same rounding for large components: a
/// ulong component of 16777217 reaches IsBetween as 16777216.
/// </summary>
[NodeName("Is Between", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.IsBetween")]
public class IsBetween_Ulong3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<ulong3> Value;

	public ValueArgument<ulong3> Min;

	public ValueArgument<ulong3> Max;

	protected override bool Compute(ExecutionContext context)
	{
		ulong3 value = context.ReadValue(Value);
		float3 value2 = value;
		ulong3 value3 = context.ReadValue(Min);
		// The ulong3 values become float3 here, before the call, so the comparison never sees the
		// original integer components.
		float3 b = value3;
		ulong3 value4 = context.ReadValue(Max);
		float3 max = value4;
		return MathX.IsBetween(value2, ref b, ref max);
	}
}
/// <summary>
/// Returns the int3 that MathX.Sign gives for N; the input goes by ref from a local, so the stored
/// input is not affected.
/// </summary>
[NodeName("Sign", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.Sign")]
public class Sign_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
	public ValueArgument<int3> N;

	protected override int3 Compute(ExecutionContext context)
	{
		int3 value = context.ReadValue(N);
		return MathX.Sign(ref value);
	}
}
/// <summary>
/// Int version of vector-by-vector Ping Pong; both int3 inputs reach PingPongSafe by ref.
/// </summary>
[NodeName("Ping Pong", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.PingPong")]
public class PingPong_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
	public ValueArgument<int3> N;

	public ValueArgument<int3> Length;

	protected override int3 Compute(ExecutionContext context)
	{
		int3 value = context.ReadValue(N);
		int3 value2 = context.ReadValue(Length);
		return MathX.PingPongSafe(ref value, ref value2);
	}
}
/// <summary>
/// Length is one int applied with the int3 N through the mixed PingPongSafe overload; like the
/// other mixed shapes it has no NodeName attribute.
/// </summary>
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.PingPong")]
public class PingPong_Int3_Int : ValueFunctionNode<ExecutionContext, int3>
{
	public ValueArgument<int3> N;

	public ValueArgument<int> Length;

	protected override int3 Compute(ExecutionContext context)
	{
		int3 value = context.ReadValue(N);
		int value2 = context.ReadValue(Length);
		return MathX.PingPongSafe(ref value, value2);
	}
}
/// <summary>
/// Scalar N with a vector Length; the int is passed by value and the int3 by ref, and the result
/// type follows the vector input.
/// </summary>
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.PingPong")]
public class PingPong_Int_Int3 : ValueFunctionNode<ExecutionContext, int3>
{
	public ValueArgument<int> N;

	public ValueArgument<int3> Length;

	protected override int3 Compute(ExecutionContext context)
	{
		int value = context.ReadValue(N);
		int3 value2 = context.ReadValue(Length);
		return MathX.PingPongSafe(value, ref value2);
	}
}
/// <summary>
/// Int3 inputs convert to float3 for the test; components beyond 16777216 in magnitude can round,
/// so two distinct int values may compare as the same float.
/// </summary>
[NodeName("Is Between", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.IsBetween")]
public class IsBetween_Int3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<int3> Value;

	public ValueArgument<int3> Min;

	public ValueArgument<int3> Max;

	protected override bool Compute(ExecutionContext context)
	{
		int3 value = context.ReadValue(Value);
		float3 value2 = value;
		int3 value3 = context.ReadValue(Min);
		float3 b = value3;
		int3 value4 = context.ReadValue(Max);
		float3 max = value4;
		// Only value2 is passed without ref, so it could be any float3 expression, while b and max
		// must stay as named locals.
		return MathX.IsBetween(value2, ref b, ref max);
	}
}
/// <summary>
/// Long version of Sign; the long3 result keeps the integer element type of the input.
/// </summary>
[NodeName("Sign", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.Sign")]
public class Sign_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
	public ValueArgument<long3> N;

	protected override long3 Compute(ExecutionContext context)
	{
		long3 value = context.ReadValue(N);
		return MathX.Sign(ref value);
	}
}
/// <summary>
/// Long version of vector-by-vector Ping Pong, using the same by-ref call shape as the ulong3 and
/// int3 nodes.
/// </summary>
[NodeName("Ping Pong", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.PingPong")]
public class PingPong_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
	public ValueArgument<long3> N;

	public ValueArgument<long3> Length;

	protected override long3 Compute(ExecutionContext context)
	{
		long3 value = context.ReadValue(N);
		long3 value2 = context.ReadValue(Length);
		return MathX.PingPongSafe(ref value, ref value2);
	}
}
/// <summary>
/// Vector N with a single long Length; the scalar is passed by value.
/// </summary>
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.PingPong")]
public class PingPong_Long3_Long : ValueFunctionNode<ExecutionContext, long3>
{
	public ValueArgument<long3> N;

	public ValueArgument<long> Length;

	protected override long3 Compute(ExecutionContext context)
	{
		long3 value = context.ReadValue(N);
		long value2 = context.ReadValue(Length);
		return MathX.PingPongSafe(ref value, value2);
	}
}
/// <summary>
/// Scalar long N with a long3 Length; the long3 return type comes from the vector input.
/// </summary>
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.PingPong")]
public class PingPong_Long_Long3 : ValueFunctionNode<ExecutionContext, long3>
{
	public ValueArgument<long> N;

	public ValueArgument<long3> Length;

	protected override long3 Compute(ExecutionContext context)
	{
		long value = context.ReadValue(N);
		long3 value2 = context.ReadValue(Length);
		return MathX.PingPongSafe(value, ref value2);
	}
}
/// <summary>
/// Converts long3 inputs to float3 before the test; for example a Value component of 16777217
/// reaches IsBetween as 16777216.
/// </summary>
[NodeName("Is Between", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.IsBetween")]
public class IsBetween_Long3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<long3> Value;

	public ValueArgument<long3> Min;

	public ValueArgument<long3> Max;

	protected override bool Compute(ExecutionContext context)
	{
		long3 value = context.ReadValue(Value);
		float3 value2 = value;
		long3 value3 = context.ReadValue(Min);
		float3 b = value3;
		long3 value4 = context.ReadValue(Max);
		float3 max = value4;
		return MathX.IsBetween(value2, ref b, ref max);
	}
}
/// <summary>
/// Starts the float3 nodes that each read N into a local and return the float3 that one MathX
/// function gives for it when passed by ref.
/// </summary>
[NodeName("Sin", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverloadAttribute("Core.Math.Sin")]
public class Sin_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		return MathX.Sin(ref value);
	}
}
[NodeName("Cos", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverloadAttribute("Core.Math.Cos")]
public class Cos_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		return MathX.Cos(ref value);
	}
}
[NodeName("Tan", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverloadAttribute("Core.Math.Tan")]
public class Tan_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		return MathX.Tan(ref value);
	}
}
/// <summary>
/// The inverse trigonometry nodes follow the same read-then-call shape as Sin, Cos and Tan, each
/// with its own overload key.
/// </summary>
[NodeName("Sin<sup>-1", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverloadAttribute("Core.Math.Asin")]
public class Asin_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		return MathX.Asin(ref value);
	}
}
[NodeName("Cos<sup>-1", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverloadAttribute("Core.Math.Acos")]
public class Acos_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		return MathX.Acos(ref value);
	}
}
[NodeName("Tan<sup>-1", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverloadAttribute("Core.Math.Atan")]
public class Atan_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		return MathX.Atan(ref value);
	}
}
/// <summary>
/// Returns MathX.Sqrt of N; the node adds no handling of its own for any input value.
/// </summary>
[NodeName("√n", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.Sqrt")]
public class Sqrt_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		return MathX.Sqrt(ref value);
	}
}
[NodeName("e<sup>n", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.Exp")]
public class Exp_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		return MathX.Exp(ref value);
	}
}
/// <summary>
/// The natural log and base-10 log nodes differ only in which MathX function and overload key they
/// use.
/// </summary>
[NodeName("Log<sub>e", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.Log")]
public class Log_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		return MathX.Log(ref value);
	}
}
[NodeName("Log<sub>e10", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.Log10")]
public class Log10_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		return MathX.Log10(ref value);
	}
}
/// <summary>
/// Returns MathX.Clamp01 of N; no range check happens in the node itself.
/// </summary>
[NodeName("Clamp01", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.Clamp01")]
public class Clamp01_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		return MathX.Clamp01(ref value);
	}
}
/// <summary>
/// Round, Ceil and Floor share this shape and differ only in the MathX call and overload key.
/// </summary>
[NodeName("Round", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.Round")]
public class Round_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		return MathX.Round(ref value);
	}
}
[NodeName("Ceil", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.Ceil")]
public class Ceil_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		return MathX.Ceil(ref value);
	}
}
[NodeName("Floor", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.Floor")]
public class Floor_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		return MathX.Floor(ref value);
	}
}
[NodeName("Sign", false)]
[NodeCategory("Math")]
[NodeOverloadAttribute("Core.Math.Sign")]
public class Sign_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	/// <summary>
	/// Unlike the integer Sign nodes, this one filters N before taking the sign.
	/// </summary>
	public ValueArgument<float3> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = context.ReadValue(N);
		// default(float3) is the all-zero vector and is given to FilterNaN as its alternative; the
		// filtered result overwrites value, so Sign reads the filtered vector, and swapping the
		// two calls would take the sign of the raw input.
		float3 alternative = default(float3);
		value = MathX.FilterNaN(value, alternative);
		return MathX.Sign(ref value);
	}
}
