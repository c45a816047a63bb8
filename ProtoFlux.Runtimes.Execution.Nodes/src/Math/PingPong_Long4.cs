/*
 * Provides three Ping Pong overloads, all returning long4: vector N with vector Length, vector N
 * with scalar Length, and scalar N with vector Length. Each reads N from argument 0 and Length
 * from argument 1 and passes them to MathX.PingPongSafe in that order.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Ping Pong", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
	public ValueArgument<long4> N;

	public ValueArgument<long4> Length;

	protected override long4 Compute(ExecutionContext context)
	{
		long4 num = 0.ReadValue<long4>(context);
		long4 num2 = 1.ReadValue<long4>(context);
		return MathX.PingPongSafe(in num, in num2);
	}
}

/// <summary>
/// Within this file, only the all-vector overload carries a NodeName, and all three share the
/// Core.Math.PingPong overload key.
/// </summary>
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Long4_Long : ValueFunctionNode<ExecutionContext, long4>
{
	public ValueArgument<long4> N;

	public ValueArgument<long> Length;

	protected override long4 Compute(ExecutionContext context)
	{
		long4 num = 0.ReadValue<long4>(context);
		long num2 = 1.ReadValue<long>(context);
		// The scalar Length is passed by value, and only the long4 goes by in reference.
		return MathX.PingPongSafe(in num, num2);
	}
}

/// <summary>
/// Scalar N paired with vector Length; the result is still a long4.
/// </summary>
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Long_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
	public ValueArgument<long> N;

	public ValueArgument<long4> Length;

	protected override long4 Compute(ExecutionContext context)
	{
		long num = 0.ReadValue<long>(context);
		long4 num2 = 1.ReadValue<long4>(context);
		return MathX.PingPongSafe(num, in num2);
	}
}
