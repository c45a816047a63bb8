/*
 * Graph nodes that wrap float4 MathX operations: power, logarithm with a chosen base, ping-pong,
 * range test and inverse lerp. Each node reads its inputs from the execution context and returns
 * the result of one MathX call. Nodes that share a NodeOverload name differ only in which inputs
 * are float4 and which are a scalar float, so a scalar can be paired with a vector on either side.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeOverload("Core.Math.Pow")]
public class Pow_Float4_Float : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> N;

	public ValueArgument<float> Power;

	protected override float4 Compute(ExecutionContext context)
	{
		float4 value = N.ReadValue(context);
		float value2 = Power.ReadValue(context);
		// The argument types select the float4/float overload of MathX.Pow; N is the base and
		// Power is the exponent.
		return MathX.Pow(in value, value2);
	}
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.Pow")]
public class Pow_Float_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float> N;

	public ValueArgument<float4> Power;

	protected override float4 Compute(ExecutionContext context)
	{
		float value = N.ReadValue(context);
		float4 value2 = Power.ReadValue(context);
		// Here the scalar N is the base and the float4 Power supplies the exponent.
		return MathX.Pow(value, in value2);
	}
}

[NodeName("Log<sub>N")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LogN")]
public class LogN_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> N;

	public ValueArgument<float4> Base;

	protected override float4 Compute(ExecutionContext context)
	{
		float4 value = N.ReadValue(context);
		float4 value2 = Base.ReadValue(context);
		// MathX.Log receives the number first and the base second, so swapping the inputs computes
		// a different logarithm.
		return MathX.Log(in value, in value2);
	}
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.LogN")]
public class LogN_Float4_Float : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> N;

	public ValueArgument<float> Base;

	protected override float4 Compute(ExecutionContext context)
	{
		float4 value = N.ReadValue(context);
		float value2 = Base.ReadValue(context);
		// Works like LogN_Float4 but takes a single scalar base.
		return MathX.Log(in value, value2);
	}
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.LogN")]
public class LogN_Float_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float> N;

	public ValueArgument<float4> Base;

	protected override float4 Compute(ExecutionContext context)
	{
		float value = N.ReadValue(context);
		float4 value2 = Base.ReadValue(context);
		// A scalar number paired with a vector of bases, again number first and base second.
		return MathX.Log(value, in value2);
	}
}

[NodeName("Ping Pong")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> N;

	public ValueArgument<float4> Length;

	protected override float4 Compute(ExecutionContext context)
	{
		float4 value = N.ReadValue(context);
		float4 value2 = Length.ReadValue(context);
		// PingPongSafe receives N as the position and Length as the range.
		return MathX.PingPongSafe(in value, in value2);
	}
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Float4_Float : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> N;

	public ValueArgument<float> Length;

	protected override float4 Compute(ExecutionContext context)
	{
		float4 value = N.ReadValue(context);
		float value2 = Length.ReadValue(context);
		// A single scalar Length is used with the vector N.
		return MathX.PingPongSafe(in value, value2);
	}
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Float_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float> N;

	public ValueArgument<float4> Length;

	protected override float4 Compute(ExecutionContext context)
	{
		float value = N.ReadValue(context);
		float4 value2 = Length.ReadValue(context);
		// A scalar N is paired with a vector of lengths, giving a float4 result.
		return MathX.PingPongSafe(value, in value2);
	}
}

[NodeName("Is Between")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.IsBetween")]
public class IsBetween_Float4 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<float4> Value;

	public ValueArgument<float4> Min;

	public ValueArgument<float4> Max;

	protected override bool Compute(ExecutionContext context)
	{
		float4 value = Value.ReadValue(context);
		float4 value2 = Min.ReadValue(context);
		float4 value3 = Max.ReadValue(context);
		// Produces one bool for the whole vector, computed by MathX.IsBetween from Value, Min and
		// Max in that order.
		return MathX.IsBetween(value, in value2, in value3);
	}
}

[NodeCategory("Math/Interpolation")]
[NodeName("Inverse Lerp")]
[NodeOverload("Core.Math.InverseLerp")]
public class InverseLerp_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> From;

	public ValueArgument<float4> To;

	public ValueArgument<float4> Value;

	protected override float4 Compute(ExecutionContext context)
	{
		float4 value = From.ReadValue(context);
		float4 value2 = To.ReadValue(context);
		float4 value3 = Value.ReadValue(context);
		// The arguments are passed in the order From, To, Value, and the result is a float4 factor
		// rather than a scalar.
		return MathX.InverseLerp(in value, in value2, in value3);
	}
}
