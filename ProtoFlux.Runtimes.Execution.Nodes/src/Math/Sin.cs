/*
 * Exposes MathX trigonometric functions as double2 nodes in the Math/Trigonometry category: sine,
 * cosine, tangent, and the inverses of sine and cosine. Each node reads its single input into a
 * local and returns the MathX result for it. The node classes share no state.
 */
using Elements.Core;
using ProtoFlux.Core;
using static Elements.Core.MathX;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Sin")]
[NodeName("Sin", false)]
public class Sin_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double2> N;

	protected override double2 Compute(ExecutionContext context)
	{
		// The input is copied to a local because MathX takes it by ref, and a ref argument needs a
		// variable rather than the return value of ReadValue.
		double2 value = N.ReadValue(context);
		return MathX.Sin(ref value);
	}
}

[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Cos")]
[NodeName("Cos", false)]
public class Cos_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double2> N;

	protected override double2 Compute(ExecutionContext context)
	{
		double2 value = N.ReadValue(context);
		return MathX.Cos(ref value);
	}
}

[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Tan")]
[NodeName("Tan", false)]
public class Tan_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double2> N;

	protected override double2 Compute(ExecutionContext context)
	{
		double2 value = N.ReadValue(context);
		return MathX.Tan(ref value);
	}
}

[NodeName("Sin<sup>-1", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Asin")]
public class Asin_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double2> N;

	protected override double2 Compute(ExecutionContext context)
	{
		// Inputs outside the domain are left to MathX.Asin, and this node adds no clamping of its
		// own.
		double2 value = N.ReadValue(context);
		return MathX.Asin(ref value);
	}
}

[NodeName("Cos<sup>-1", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Acos")]
public class Acos_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double2> N;

	protected override double2 Compute(ExecutionContext context)
	{
		double2 value = N.ReadValue(context);
		return MathX.Acos(ref value);
	}
}
