/*
 * Converts between four doubles and a double4, and tests double4 values for near-equality, NaN and
 * infinity. Pack_Double4 builds a vector from X, Y, Z and W. Unpack_Double4 is a void node that
 * evaluates its vector once and writes each component to its own output. Both approximate
 * comparisons rest on one MathX.Approximately call, which the not-equal node negates, and both
 * take a tolerance from an Epsilon input.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeOverload("Core.Operators.Pack4")]
[NodeCategory("Operators/Packing")]
[NodeName("Pack xyzw", false)]
public partial class Pack_Double4 : ValueFunctionNode<ExecutionContext, double4>
{
	public ValueArgument<double> X;
	public ValueArgument<double> Y;
	public ValueArgument<double> Z;
	public ValueArgument<double> W;

	protected override double4 Compute(ExecutionContext context)
	{
		// C# evaluates arguments left to right, so X, Y, Z and W are pulled in that order and
		// passed to the constructor in the x, y, z, w positions.
		return new double4(X.Evaluate(context), Y.Evaluate(context), Z.Evaluate(context), W.Evaluate(context));
	}
}

[NodeCategory("Operators/Packing")]
[NodeName("Unpack xyzw", false)]
[NodeOverload("Core.Operators.Unpack4")]
public partial class Unpack_Double4 : VoidNode<ExecutionContext>
{
	public ValueArgument<double4> V;

	public readonly ValueOutput<double> X;
	public readonly ValueOutput<double> Y;
	public readonly ValueOutput<double> Z;
	public readonly ValueOutput<double> W;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// V is evaluated once and that single value feeds all four writes, so every output comes
		// from the same vector.
		var v = V.Evaluate(context);
		X.Write(v.x, context);
		Y.Write(v.y, context);
		Z.Write(v.z, context);
		W.Write(v.w, context);
	}
}

[NodeName("≈", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Approximately")]
public partial class Approximately_Double4 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<double4> A;
	public ValueArgument<double4> B;

	/// <summary>
	/// 1E-06f is a float literal widened to double, so the default is about 9.99999997E-07 rather
	/// than exactly 1E-06.
	/// </summary>
	public static double EpsilonDefault => 1E-06f;

	public ValueArgument<double> Epsilon;

	protected override bool Compute(ExecutionContext context)
	{
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);
		return MathX.Approximately(in a, in b, Epsilon.Evaluate(context));
	}
}
[NodeName("!≈", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.ApproximatelyNot")]
public partial class ApproximatelyNot_Double4 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<double4> A;
	public ValueArgument<double4> B;

	public static double EpsilonDefault => 1E-06f;

	public ValueArgument<double> Epsilon;

	protected override bool Compute(ExecutionContext context)
	{
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);
		// Negating the same call means that, for the same A, B and Epsilon, this node and
		// Approximately_Double4 always give opposite results.
		return !MathX.Approximately(in a, in b, Epsilon.Evaluate(context));
	}
}

[NodeCategory("Operators")]
[NodeName("Is NaN", true)]
[NodeOverload("Core.Operators.IsNaN")]
public partial class IsNaN_Double4 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<double4> Value;

	protected override bool Compute(ExecutionContext context)
	{
		var value = Value.Evaluate(context);
		return value.IsNaN;
	}
}

[NodeCategory("Operators")]
[NodeName("Is ∞", true)]
[NodeOverload("Core.Operators.IsInfinity")]
public partial class IsInfinity_Double4 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<double4> Value;

	protected override bool Compute(ExecutionContext context)
	{
		var value = Value.Evaluate(context);
		return value.IsInfinity;
	}
}
