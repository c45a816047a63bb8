/*
 * Trigonometric nodes for double3 values, covering Sin, Cos and Tan and their inverses Asin, Acos
 * and Atan. Each node reads its single argument N at index 0 and returns the matching double3
 * method applied to it. The nodes do no range checks and handle no special cases of their own, so
 * every edge case comes from the double3 methods. All six share the Math/Trigonometry category and
 * are told apart by their overload keys.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math/Trigonometry")]
[NodeName("Sin", false)]
[NodeOverloadAttribute("Core.Math.Sin")]
public class Sin_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;

	protected override double3 Compute(ExecutionContext context)
	{
		double3 value = ExecutionContextExtensions.ReadValue<double3>(0, context);
		return value.Sin();
	}
}

[NodeCategory("Math/Trigonometry")]
[NodeName("Cos", false)]
[NodeOverloadAttribute("Core.Math.Cos")]
public class Cos_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;

	protected override double3 Compute(ExecutionContext context)
	{
		double3 value = ExecutionContextExtensions.ReadValue<double3>(0, context);
		return value.Cos();
	}
}

[NodeCategory("Math/Trigonometry")]
[NodeName("Tan", false)]
[NodeOverloadAttribute("Core.Math.Tan")]
public class Tan_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;

	protected override double3 Compute(ExecutionContext context)
	{
		double3 value = ExecutionContextExtensions.ReadValue<double3>(0, context);
		return value.Tan();
	}
}

/// <summary>
/// Inputs outside -1 to 1 are passed straight to Asin, and whatever it returns for them becomes the
/// node's result.
/// </summary>
[NodeCategory("Math/Trigonometry")]
[NodeName("Sin<sup>-1", false)]
[NodeOverloadAttribute("Core.Math.Asin")]
public class Asin_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;
	protected override double3 Compute(ExecutionContext context)
	{
		double3 value = ExecutionContextExtensions.ReadValue<double3>(0, context);
		return value.Asin();
	}
}

/// <summary>
/// Acos gets its input unchecked in the same way, so out-of-range values are left to it.
/// </summary>
[NodeCategory("Math/Trigonometry")]
[NodeName("Cos<sup>-1", false)]
[NodeOverloadAttribute("Core.Math.Acos")]
public class Acos_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;

	protected override double3 Compute(ExecutionContext context)
	{
		double3 value = ExecutionContextExtensions.ReadValue<double3>(0, context);
		return value.Acos();
	}
}

/// <summary>
/// Atan takes a single double3 here, with no second argument.
/// </summary>
[NodeCategory("Math/Trigonometry")]
[NodeName("Tan<sup>-1", false)]
[NodeOverloadAttribute("Core.Math.Atan")]
public class Atan_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3> N;

	protected override double3 Compute(ExecutionContext context)
	{
		double3 value = ExecutionContextExtensions.ReadValue<double3>(0, context);
		return value.Atan();
	}
}
