/*
 * Single-argument math nodes for double3 values: Sqrt, Exp, Log, Log10, Clamp01, Round, Ceil,
 * Floor and Sign. Each node reads its argument N at index 0 and returns the matching double3
 * method's result. Only the Sign node changes its input first, filtering NaN before it takes the
 * sign.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeName("√n", false)]
[NodeOverloadAttribute("Core.Math.Sqrt")]
public class Sqrt_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;

	protected override double3 Compute(ExecutionContext context)
	{
		double3 value = ExecutionContextExtensions.ReadValue<double3>(0, context);
		// Negative components are passed straight to Sqrt, and the node adds no handling of its
		// own.
		return value.Sqrt();
	}
}

[NodeCategory("Math")]
[NodeName("e<sup>n", false)]
[NodeOverloadAttribute("Core.Math.Exp")]
public class Exp_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;

	protected override double3 Compute(ExecutionContext context)
	{
		double3 value = ExecutionContextExtensions.ReadValue<double3>(0, context);
		return value.Exp();
	}
}

[NodeCategory("Math")]
[NodeName("Log<sub>e", false)]
[NodeOverloadAttribute("Core.Math.Log")]
public class Log_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;

	protected override double3 Compute(ExecutionContext context)
	{
		double3 value = ExecutionContextExtensions.ReadValue<double3>(0, context);
		// Zero or negative inputs go straight to Log, so the node's result for them is whatever
		// Log returns.
		return value.Log();
	}
}

[NodeCategory("Math")]
[NodeName("Log<sub>e10", false)]
[NodeOverloadAttribute("Core.Math.Log10")]
public class Log10_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;

	protected override double3 Compute(ExecutionContext context)
	{
		double3 value = ExecutionContextExtensions.ReadValue<double3>(0, context);
		// Log10 gets non-positive inputs the same way, unchecked.
		return value.Log10();
	}
}

[NodeCategory("Math")]
[NodeName("Clamp01", false)]
[NodeOverloadAttribute("Core.Math.Clamp01")]
public class Clamp01_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;

	protected override double3 Compute(ExecutionContext context)
	{
		double3 value = ExecutionContextExtensions.ReadValue<double3>(0, context);
		return value.Clamp01();
	}
}

[NodeCategory("Math")]
[NodeName("Round", false)]
[NodeOverloadAttribute("Core.Math.Round")]
public class Round_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;

	protected override double3 Compute(ExecutionContext context)
	{
		double3 value = ExecutionContextExtensions.ReadValue<double3>(0, context);
		// Round is called with no arguments, so no digit count or rounding mode is passed.
		return value.Round();
	}
}

[NodeCategory("Math")]
[NodeName("Ceil", false)]
[NodeOverloadAttribute("Core.Math.Ceil")]
public class Ceil_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;

	protected override double3 Compute(ExecutionContext context)
	{
		double3 value = ExecutionContextExtensions.ReadValue<double3>(0, context);
		return value.Ceil();
	}
}

[NodeCategory("Math")]
[NodeName("Floor", false)]
[NodeOverloadAttribute("Core.Math.Floor")]
public class Floor_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;

	protected override double3 Compute(ExecutionContext context)
	{
		double3 value = ExecutionContextExtensions.ReadValue<double3>(0, context);
		return value.Floor();
	}
}

[NodeCategory("Math")]
[NodeName("Sign", false)]
[NodeOverloadAttribute("Core.Math.Sign")]
public class Sign_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;

	protected override double3 Compute(ExecutionContext context)
	{
		double3 zero = ExecutionContextExtensions.ReadValue<double3>(0, context);
		// default(double3) has every component zero, and it is the replacement value handed to
		// FilterNaN.
		double3 replaceNaN = default(double3);
		// Filtering first means Sign works on the filtered value rather than the raw input.
		zero = zero.FilterNaN(replaceNaN);
		return zero.Sign();
	}
}
