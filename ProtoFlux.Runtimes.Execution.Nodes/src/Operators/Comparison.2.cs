/*
 * Ordering comparison nodes for uint4 that read A and B once each and return the bool4 produced by
 * the uint4 relational operators, so each node yields four flags rather than a single verdict.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeOverload("Core.Operators.LessThan")]
[NodeCategory("Operators")]
[NodeName("<", true, false, "")]
public class LessThan_Uint4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<uint4> A;

	public ValueArgument<uint4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		// Comparison is unsigned and no component can be negative, so 0 < x holds for every
		// nonzero x.
		return A.ReadValue(context) < B.ReadValue(context);
	}
}
[NodeOverload("Core.Operators.GreaterThan")]
[NodeCategory("Operators")]
[NodeName(">", true, false, "")]
public class GreaterThan_Uint4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<uint4> A;

	public ValueArgument<uint4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) > B.ReadValue(context);
	}
}
/// <summary>
/// OldTypeName ties the SmallerOrEqual_Uint4 type name to this class, alongside its current name.
/// </summary>
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Uint4", null)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.LessOrEqual")]
[NodeName("≤", true, false, "")]
public class LessOrEqual_Uint4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<uint4> A;

	public ValueArgument<uint4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) <= B.ReadValue(context);
	}
}
[NodeOverload("Core.Operators.GreaterOrEqual")]
[NodeCategory("Operators")]
[NodeName("≥", true, false, "")]
public class GreaterOrEqual_Uint4 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<uint4> A;

	public ValueArgument<uint4> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) >= B.ReadValue(context);
	}
}
