/*
 * Reads a long4 and returns MathX.Sign of it as a long4; no NaN filtering is done because long
 * values cannot be NaN.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Sign", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Sign")]
public class Sign_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
	public ValueArgument<long4> N;

	protected override long4 Compute(ExecutionContext context)
	{
		long4 val = 0.ReadValue<long4>(context);
		// The input is held in a local so it can be passed by in reference.
		long4 val2 = MathX.Sign(in val);
		return val2;
	}
}
