/*
 * Defines value nodes over double4 vectors: length, squared length, distance, dot product, angle,
 * selection by a bool4 mask, and normalization. Each node calls Evaluate on its argument fields
 * with the current ExecutionContext. It then hands the values to a double4 member or a MathX
 * helper and returns the result as the node's value. The shown members hold nothing but input
 * arguments, so each Compute works from freshly evaluated inputs.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Magnitude")]
[NodeName("|V|", true)]
public partial class Magnitude_Double4 : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double4> A;

	protected override double Compute(ExecutionContext context) => A.Evaluate(context).Magnitude;
}

[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.SqrMagnitude")]
[NodeName("|V|<sup>2</sup>", true)]
public partial class SqrMagnitude_Double4 : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double4> A;

	/// <summary>
	/// For (1, 2, 2, 4) the squared length is 1 + 4 + 4 + 16 = 25, while Magnitude would give 5.
	/// </summary>
	protected override double Compute(ExecutionContext context) => A.Evaluate(context).SqrMagnitude;
}

[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Math.Distance")]
public partial class Distance_Double4 : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double4> A;
	public ValueArgument<double4> B;

	protected override double Compute(ExecutionContext context)
	{
		// Inputs go into locals so they can be passed by in reference; A is evaluated before B.
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);
		return MathX.Distance(in a, in b);
	}
}

[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Dot")]
[NodeName("⋅<br><size=25%>(dot product)", true)]
public partial class Dot_Double4 : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double4> A;
	public ValueArgument<double4> B;

	protected override double Compute(ExecutionContext context)
	{
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);
		return MathX.Dot(in a, in b);
	}
}

[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Angle")]
[NodeName("°<br><size=25%>(angle)", true)]
public partial class Angle_Double4 : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double4> A;
	public ValueArgument<double4> B;

	protected override double Compute(ExecutionContext context)
	{
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);
		return MathX.Angle(in a, in b);
	}
}

[NodeName("Mask", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mask")]
public partial class Mask_Double4 : ValueFunctionNode<ExecutionContext, double4>
{
	public ValueArgument<double4> OnTrue;
	public ValueArgument<double4> OnFalse;
	public ValueArgument<bool4> Mask;

	protected override double4 Compute(ExecutionContext context)
	{
		// All three inputs are evaluated on every call, in the order OnTrue, Mask, OnFalse,
		// whatever the mask holds. OnTrue is the receiver of Mask and OnFalse its second argument.
		var a = OnTrue.Evaluate(context);
		var m = Mask.Evaluate(context);
		var b = OnFalse.Evaluate(context);
		return a.Mask(m, in b);
	}
}

[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Normalized")]
[NodeName("Normalize", true)]
public partial class Normalized_Double4 : ValueFunctionNode<ExecutionContext, double4>
{
	public ValueArgument<double4> A;

	protected override double4 Compute(ExecutionContext context) => A.Evaluate(context).Normalized;
}
