/*
 * Arithmetic nodes that mix a long4 with a long scalar in either order, plus float-valued vector
 * measures of a long4. Each arithmetic class evaluates A, then B, and applies the matching long4
 * operator. A paired class covers the reversed operand order, so subtraction and division keep the
 * scalar on the side the graph wired it. The multiply and divide nodes also expose static ADefault
 * and BDefault properties whose value is one.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Long4_Long : ValueFunctionNode<ExecutionContext, long4>
{
	public ValueArgument<long4> A;

	public ValueArgument<long> B;

	protected override long4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) + B.Evaluate(context);
	}
}
[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Long_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
	public ValueArgument<long> A;

	public ValueArgument<long4> B;

	protected override long4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) + B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Long4_Long : ValueFunctionNode<ExecutionContext, long4>
{
	public ValueArgument<long4> A;

	public ValueArgument<long> B;

	protected override long4 Compute(ExecutionContext context)
	{
		// Order matters here: Sub_Long4_Long computes vector minus scalar, while Sub_Long_Long4
		// below computes scalar minus vector.
		return A.Evaluate(context) - B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Long_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
	public ValueArgument<long> A;

	public ValueArgument<long4> B;

	protected override long4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) - B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("×", true)]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Long4_Long : ValueFunctionNode<ExecutionContext, long4>
{
	public ValueArgument<long4> A;

	public ValueArgument<long> B;

	/// <summary>
	/// Both defaults are one, the identity for ×, so leaving one side at its default returns the
	/// other, e.g. (2,3,4,5) × 1 gives (2,3,4,5).
	/// </summary>
	public static long4 ADefault => long4.One;

	public static long BDefault => 1L;

	protected override long4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("×", true)]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Long_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
	public ValueArgument<long> A;

	public ValueArgument<long4> B;

	public static long ADefault => 1L;

	public static long4 BDefault => long4.One;

	protected override long4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("÷", true)]
[NodeOverload("Core.Operators.Div")]
public class Div_Long4_Long : ValueFunctionNode<ExecutionContext, long4>
{
	public ValueArgument<long4> A;

	public ValueArgument<long> B;

	public static long4 ADefault => long4.One;

	public static long BDefault => 1L;

	protected override long4 Compute(ExecutionContext context)
	{
		// The components of the result are long values, so the quotient is whole. Here the scalar
		// B is the divisor, while Div_Long_Long4 divides the scalar A by the vector B.
		return A.Evaluate(context) / B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("÷", true)]
[NodeOverload("Core.Operators.Div")]
public class Div_Long_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
	public ValueArgument<long> A;

	public ValueArgument<long4> B;

	public static long ADefault => 1L;

	public static long4 BDefault => long4.One;

	protected override long4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) / B.Evaluate(context);
	}
}
[NodeCategory("Operators/Vectors")]
[NodeName("|V|", true)]
[NodeOverload("Core.Operators.Magnitude")]
public class Magnitude_Long4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<long4> A;

	protected override float Compute(ExecutionContext context)
	{
		long4 value = A.Evaluate(context);
		// The length is returned as a float, so the magnitudes of large components carry only
		// float precision.
		return value.Magnitude;
	}
}
[NodeCategory("Operators/Vectors")]
[NodeName("|V|<sup>2</sup>", true)]
[NodeOverload("Core.Operators.SqrMagnitude")]
public class SqrMagnitude_Long4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<long4> A;

	protected override float Compute(ExecutionContext context)
	{
		long4 value = A.Evaluate(context);
		return value.SqrMagnitude;
	}
}
[NodeCategory("Operators/Vectors")]
[NodeName("⋅<br><size=25%>(dot product)", true)]
[NodeOverload("Core.Operators.Dot")]
public class Dot_Long4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<long4> A;

	public ValueArgument<long4> B;

	protected override float Compute(ExecutionContext context)
	{
		long4 a = A.Evaluate(context);
		// Each long4 is widened to float4 before Dot, so components above 2^24 can round, e.g.
		// 16777217 becomes 16777216 before the product is taken.
		float4 v = a;
		long4 a2 = B.Evaluate(context);
		float4 b = a2;
		return v.Dot(b);
	}
}
