/*
 * Comparison nodes for two double2 inputs that return a bool2: each evaluates A then B and applies
 * the matching double2 operator. The nodes hold no state and differ only in the operator and in
 * their name and overload attributes.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using Elements.Data;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeOverload("Core.Operators.LessThan")]
[NodeName("<", true)]
[NodeCategory("Operators")]
public class LessThan_Double2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<double2> A;

	public ValueArgument<double2> B;

	protected override bool2 Compute(ExecutionContext context)
	{
		// A is always evaluated before B in these nodes.
		double2 val = A.Evaluate(context);
		double2 val2 = B.Evaluate(context);
		return val < val2;
	}
}
[NodeCategory("Operators")]
[NodeName(">", true)]
[NodeOverload("Core.Operators.GreaterThan")]
public class GreaterThan_Double2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<double2> A;

	public ValueArgument<double2> B;

	protected override bool2 Compute(ExecutionContext context)
	{
		double2 val = A.Evaluate(context);
		double2 val2 = B.Evaluate(context);
		return val > val2;
	}
}
/// <summary>
/// The OldTypeName attribute below links the type name SmallerOrEqual_Double2 to this class,
/// alongside the LessOrEqual overload key.
/// </summary>
[NodeName("≤", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.LessOrEqual")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Double2", null)]
public class LessOrEqual_Double2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<double2> A;

	public ValueArgument<double2> B;

	protected override bool2 Compute(ExecutionContext context)
	{
		double2 val = A.Evaluate(context);
		double2 val2 = B.Evaluate(context);
		return val <= val2;
	}
}
[NodeName("≥", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.GreaterOrEqual")]
public class GreaterOrEqual_Double2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<double2> A;

	public ValueArgument<double2> B;

	protected override bool2 Compute(ExecutionContext context)
	{
		double2 val = A.Evaluate(context);
		double2 val2 = B.Evaluate(context);
		return val >= val2;
	}
}
