/*
 * Double-precision nodes for trigonometric functions, square root, exponential and natural
 * logarithm in the ProtoFlux execution runtime. Each node reads its single argument N at index 0
 * from the ExecutionContext and returns the matching one-argument MathX function. None of them
 * adds range checks of its own, so results for inputs outside a function's domain are whatever
 * MathX returns.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Sin")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Sin")]
public class Sin_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		// Sin, Cos and Tan pass N through unchanged, so N must already be in the angle unit that
		// MathX expects.
		return MathX.Sin(0.ReadValue<double>(context));
	}
}
[NodeName("Cos")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Cos")]
public class Cos_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.Cos(0.ReadValue<double>(context));
	}
}
[NodeName("Tan")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Tan")]
public class Tan_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.Tan(0.ReadValue<double>(context));
	}
}
[NodeName("Sin<sup>-1")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Asin")]
public class Asin_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		// Sin⁻¹, Cos⁻¹ and Tan⁻¹ return MathX's result directly, with no clamping of N or of the
		// output.
		return MathX.Asin(0.ReadValue<double>(context));
	}
}
[NodeName("Cos<sup>-1")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Acos")]
public class Acos_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.Acos(0.ReadValue<double>(context));
	}
}
[NodeName("Tan<sup>-1")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan")]
public class Atan_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.Atan(0.ReadValue<double>(context));
	}
}
[NodeName("√n")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Sqrt")]
public class Sqrt_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		// Square root of N, with the double argument selecting MathX's double overload.
		return MathX.Sqrt(0.ReadValue<double>(context));
	}
}
[NodeName("e<sup>n")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Exp")]
public class Exp_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.Exp(0.ReadValue<double>(context));
	}
}
[NodeName("Log<sub>e")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Log")]
public class Log_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> N;

	protected override double Compute(ExecutionContext context)
	{
		// Single-argument MathX.Log, unlike the float LogN node, which also takes a base.
		return MathX.Log(0.ReadValue<double>(context));
	}
}
