/*
 * Defines single-precision float4 counterparts of the vector nodes: distance, dot product, angle,
 * mask selection, normalization and projection. It also defines four comparison nodes. Each node
 * evaluates its inputs from the ExecutionContext, A before B, and passes them to a MathX helper, a
 * float4 member or a float4 operator. The comparisons return a bool4 rather than a single bool, so
 * their result has the same type as a Mask node's bool4 input.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Math.Distance")]
public partial class Distance_Float4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float4> A;
	public ValueArgument<float4> B;

	protected override float Compute(ExecutionContext context)
	{
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);
		return MathX.Distance(in a, in b);
	}
}

[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Dot")]
[NodeName("⋅<br><size=25%>(dot product)", true)]
public partial class Dot_Float4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float4> A;
	public ValueArgument<float4> B;

	protected override float Compute(ExecutionContext context)
	{
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);
		return MathX.Dot(in a, in b);
	}
}

[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Angle")]
[NodeName("°<br><size=25%>(angle)", true)]
public partial class Angle_Float4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float4> A;
	public ValueArgument<float4> B;

	protected override float Compute(ExecutionContext context)
	{
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);
		return MathX.Angle(in a, in b);
	}
}

[NodeName("Mask", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mask")]
public partial class Mask_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> OnTrue;
	public ValueArgument<float4> OnFalse;
	public ValueArgument<bool4> Mask;

	protected override float4 Compute(ExecutionContext context)
	{
		// OnTrue, Mask and OnFalse are all evaluated on every call in that order, even components
		// the mask will not select.
		var a = OnTrue.Evaluate(context);
		var m = Mask.Evaluate(context);
		var b = OnFalse.Evaluate(context);
		return a.Mask(m, in b);
	}
}

[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Normalized")]
[NodeName("Normalize", true)]
public partial class Normalized_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> A;

	protected override float4 Compute(ExecutionContext context) => A.Evaluate(context).Normalized;
}

[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Project")]
public partial class Project_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> A;
	public ValueArgument<float4> B;

	protected override float4 Compute(ExecutionContext context)
	{
		// A goes to MathX.Project first and B second, and the result is a float4 like both inputs.
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);
		return MathX.Project(in a, in b);
	}
}

[NodeCategory("Operators")]
[NodeName("<", true)]
[NodeOverload("Core.Operators.LessThan")]
public partial class LessThan_Float4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<float4> A;
	public ValueArgument<float4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);
		// The float4 < operator yields a bool4 holding four flags, not a single answer for the
		// whole vector.
		return a < b;
	}
}

[NodeCategory("Operators")]
[NodeName(">", true)]
[NodeOverload("Core.Operators.GreaterThan")]
public partial class GreaterThan_Float4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<float4> A;
	public ValueArgument<float4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);
		// Like LessThan_Float4, this gives a bool4 of four flags rather than one bool.
		return a > b;
	}
}

[NodeCategory("Operators")]
[NodeName("≤", true)]
[NodeOverload("Core.Operators.LessOrEqual")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Float4", null)]
public partial class LessOrEqual_Float4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<float4> A;
	public ValueArgument<float4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);
		// This is the inclusive form of <, so equal components give true here but false in
		// LessThan_Float4.
		return a <= b;
	}
}

[NodeCategory("Operators")]
[NodeName("≥", true)]
[NodeOverload("Core.Operators.GreaterOrEqual")]
public partial class GreaterOrEqual_Float4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<float4> A;
	public ValueArgument<float4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);
		// Equal components give true here, unlike GreaterThan_Float4.
		return a >= b;
	}
}
