/*
 * Operators over int4: a mask select and four comparisons that each yield a bool4. Every node
 * evaluates its arguments on the context passed to Compute and hands them to an operator or method
 * of int4.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Mask", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mask")]
public class Mask_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int4> OnTrue;

	public ValueArgument<int4> OnFalse;

	public ValueArgument<bool4> Mask;

	protected override int4 Compute(ExecutionContext context)
	{
		// Inputs are read in the order OnTrue, Mask, OnFalse, not in field order. The result comes
		// from int4.Mask, with OnTrue as the receiver and OnFalse as the alternative.
		int4 value = OnTrue.Evaluate(context);
		bool4 mask = Mask.Evaluate(context);
		int4 falseValue = OnFalse.Evaluate(context);
		return value.Mask(mask, in falseValue);
	}
}
[NodeCategory("Operators")]
[NodeName("<", true)]
[NodeOverload("Core.Operators.LessThan")]
public class LessThan_Int4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<int4> A;

	public ValueArgument<int4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		// A is evaluated before B, and the int4 comparison yields a bool4, e.g. (1,5,2,0) <
		// (3,3,3,3) gives (true,false,true,false).
		return A.Evaluate(context) < B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName(">", true)]
[NodeOverload("Core.Operators.GreaterThan")]
public class GreaterThan_Int4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<int4> A;

	public ValueArgument<int4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) > B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Int4", null)]
[NodeName("≤", true)]
[NodeOverload("Core.Operators.LessOrEqual")]
public class LessOrEqual_Int4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<int4> A;

	public ValueArgument<int4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) <= B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("≥", true)]
[NodeOverload("Core.Operators.GreaterOrEqual")]
public class GreaterOrEqual_Int4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<int4> A;

	public ValueArgument<int4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) >= B.Evaluate(context);
	}
}
