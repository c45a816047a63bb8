/*
 * Wraps single MathX functions and standard float/double tests as graph nodes. Each class reads
 * its inputs through ValueArgument.Evaluate with the current ExecutionContext and returns the
 * result from Compute, keeping no state between calls. The float and double versions of one
 * operation carry the same NodeOverload string, so one overload name covers both types. The
 * shaping math itself lives in MathX, not here.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Mirrored Pow Shape", false)]
[NodeCategory("Math/Shaping")]
[NodeOverload("Core.Math.Shaping.SymmetricPowShape")]
public class SymmetricPowShape_Float : ValueFunctionNode<ExecutionContext, float>
{
	/// <summary>
	/// Static value named after the Power input; the double version of this node uses the same
	/// value of 1.
	/// </summary>
	public static float PowerDefault => 1f;

	public ValueArgument<float> Value;

	public ValueArgument<float> Power;

	protected override float Compute(ExecutionContext context)
	{
		// Value is evaluated before Power, so any work behind the two inputs runs in that order on
		// every call.
		return MathX.SymmetricPowShape(Value.Evaluate(context), Power.Evaluate(context));
	}
}

[NodeCategory("Operators")]
[NodeOverload("Core.Math.Distance")]
public class Distance_Float : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> A;

	public ValueArgument<float> B;

	protected override float Compute(ExecutionContext context)
	{
		// A is evaluated, then B; the distance rule comes entirely from MathX.Distance and nothing
		// is computed here.
		return MathX.Distance(A.Evaluate(context), B.Evaluate(context));
	}
}

[NodeName("Is NaN", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.IsNaN")]
public class IsNaN_Float : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<float> Value;

	protected override bool Compute(ExecutionContext context)
	{
		// Only NaN gives true; infinities and ordinary numbers give false.
		return float.IsNaN(Value.Evaluate(context));
	}
}

[NodeName("Is ∞", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.IsInfinity")]
public class IsInfinity_Float : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<float> Value;

	protected override bool Compute(ExecutionContext context)
	{
		// float.IsInfinity is true for both positive and negative infinity and false for NaN.
		return float.IsInfinity(Value.Evaluate(context));
	}
}

[NodeName("≈", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Approximately")]
public class Approximately_Double : ValueFunctionNode<ExecutionContext, bool>
{
	/// <summary>
	/// Static value paired by name with the Epsilon input; the same constant appears in
	/// ApproximatelyNot_Double, so both nodes start from one tolerance.
	/// </summary>
	public static double EpsilonDefault => 9.999999974752427E-07;

	public ValueArgument<double> A;

	public ValueArgument<double> B;

	public ValueArgument<double> Epsilon;

	protected override bool Compute(ExecutionContext context)
	{
		// Epsilon is passed through unchecked, so a zero or negative tolerance reaches
		// MathX.Approximately as it is.
		return MathX.Approximately(A.Evaluate(context), B.Evaluate(context), Epsilon.Evaluate(context));
	}
}

[NodeName("!≈", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.ApproximatelyNot")]
public class ApproximatelyNot_Double : ValueFunctionNode<ExecutionContext, bool>
{
	public static double EpsilonDefault => 9.999999974752427E-07;

	public ValueArgument<double> A;

	public ValueArgument<double> B;

	public ValueArgument<double> Epsilon;

	protected override bool Compute(ExecutionContext context)
	{
		// Exact negation of Approximately_Double's result: for the same A, B and Epsilon the two
		// nodes always give opposite answers.
		return !MathX.Approximately(A.Evaluate(context), B.Evaluate(context), Epsilon.Evaluate(context));
	}
}

[NodeName("Smooth Step", false)]
[NodeCategory("Math/Shaping")]
[NodeOverload("Core.Math.Shaping.SmoothStep")]
public class SmoothStep_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> Value;

	protected override double Compute(ExecutionContext context)
	{
		// The input goes to MathX.SmoothStep with no clamping here, so any handling of values
		// outside a range is left to MathX.
		return MathX.SmoothStep(Value.Evaluate(context));
	}
}

[NodeName("Smoother Step", false)]
[NodeCategory("Math/Shaping")]
[NodeOverload("Core.Math.Shaping.SmootherStep")]
public class SmootherStep_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> Value;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.SmootherStep(Value.Evaluate(context));
	}
}

[NodeName("Sin Shape", false)]
[NodeCategory("Math/Shaping")]
[NodeOverload("Core.Math.Shaping.SinShape")]
public class SinShape_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> Value;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.SinShape(Value.Evaluate(context));
	}
}

[NodeName("Mirrored Pow Shape", false)]
[NodeCategory("Math/Shaping")]
[NodeOverload("Core.Math.Shaping.SymmetricPowShape")]
public class SymmetricPowShape_Double : ValueFunctionNode<ExecutionContext, double>
{
	public static double PowerDefault => 1.0;

	public ValueArgument<double> Value;

	public ValueArgument<double> Power;

	protected override double Compute(ExecutionContext context)
	{
		// Same flow as the float version, but with double inputs, so nothing is narrowed to float.
		return MathX.SymmetricPowShape(Value.Evaluate(context), Power.Evaluate(context));
	}
}

[NodeCategory("Operators")]
[NodeOverload("Core.Math.Distance")]
public class Distance_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> A;

	public ValueArgument<double> B;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.Distance(A.Evaluate(context), B.Evaluate(context));
	}
}

[NodeName("Is NaN", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.IsNaN")]
public class IsNaN_Double : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<double> Value;

	protected override bool Compute(ExecutionContext context)
	{
		// Same rule as the float node: only NaN yields true.
		return double.IsNaN(Value.Evaluate(context));
	}
}

[NodeName("Is ∞", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.IsInfinity")]
public class IsInfinity_Double : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<double> Value;

	protected override bool Compute(ExecutionContext context)
	{
		// True for either signed infinity and false for NaN and finite values.
		return double.IsInfinity(Value.Evaluate(context));
	}
}
