/*
 * Compares two strings with string.Compare under a chosen StringComparison, which defaults to the
 * invariant culture. The base Compute gathers both inputs and the comparison type, then passes
 * only the integer order to the abstract overload. Subclasses return that order unchanged or test
 * its sign for the four relational operators.
 */
using System;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
public abstract class StringComparer<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ObjectArgument<string> A;

	public ObjectArgument<string> B;

	public ValueArgument<StringComparison> ComparisonType;

	public static StringComparison ComparisonTypeDefault => StringComparison.InvariantCulture;

	protected override T Compute(ExecutionContext context)
	{
		// string.Compare ranks null below any string and treats two nulls as equal, so null < ""
		// is true.
		int order = string.Compare(A.Evaluate(context, null), B.Evaluate(context, null), ComparisonType.Evaluate(context, ComparisonTypeDefault));
		return Compute(order);
	}

	protected abstract T Compute(int order);
}
[NodeName("Compare", false)]
public class CompareStrings : StringComparer<int>
{
	/// <summary>
	/// Only the sign of the result is meaningful; its magnitude can vary.
	/// </summary>
	protected override int Compute(int order)
	{
		return order;
	}
}
[NodeName("<", false)]
[NodeOverload("Core.Operators.LessThan")]
public class LessThan_String : StringComparer<bool>
{
	protected override bool Compute(int order)
	{
		return order < 0;
	}
}
[NodeName(">", false)]
[NodeOverload("Core.Operators.GreaterThan")]
public class GreaterThan_String : StringComparer<bool>
{
	protected override bool Compute(int order)
	{
		return order > 0;
	}
}
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Strings.SmallerOrEqual_String", null)]
[NodeName("≤", false)]
[NodeOverload("Core.Operators.LessOrEqual")]
public class LessOrEqual_String : StringComparer<bool>
{
	protected override bool Compute(int order)
	{
		return order <= 0;
	}
}
[NodeName("≥", false)]
[NodeOverload("Core.Operators.GreaterOrEqual")]
public class GreaterOrEqual_String : StringComparer<bool>
{
	protected override bool Compute(int order)
	{
		return order >= 0;
	}
}
