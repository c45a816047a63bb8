/*
 * Finds the position of the first list entry equal to a match value and writes that index and
 * whether a match was found. The value-type and object-type variants share the same loop, and both
 * compare with EqualityComparer<T>.Default. Both outputs are written on every run, with -1 and
 * false when nothing matches.
 */
using System.Collections.Generic;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Utility;

[NodeCategory("Utility")]
[NodeName("Index of First Match", false)]
[NodeOverload("Core.Utility.IndexOfFirstMatch")]
public class IndexOfFirstValueMatch<T> : VoidNode<ExecutionContext> where T : unmanaged
{
	public ValueArgument<T> Match;

	public readonly ValueInputList<T> Values = new ValueInputList<T>();

	public readonly ValueOutput<int> Index;

	public readonly ValueOutput<bool> FoundMatch;

	/// <summary>
	/// The outputs are created here with this node as owner, since readonly fields can only be
	/// assigned in a constructor.
	/// </summary>
	public IndexOfFirstValueMatch()
	{
		Index = new ValueOutput<int>(this);
		FoundMatch = new ValueOutput<bool>(this);
	}

	protected override void ComputeOutputs(ExecutionContext context)
	{
		T match = Match.Evaluate(context, default(T));
		int index = -1;
		for (int i = 0; i < Values.Count; i++)
		{
			// Entries without a source are skipped, so an unconnected slot never matches even when
			// Match equals default(T). For example, Match 0 over [unconnected, 0] gives index 1.
			if (Values.GetInputSource(i) != null && EqualityComparer<T>.Default.Equals(match, Values.Evaluate(i, context, default(T))))
			{
				index = i;
				break;
			}
		}
		ExecutionContextExtensions.Write(Index, index, context);
		ExecutionContextExtensions.Write(FoundMatch, index >= 0, context);
	}
}
[NodeCategory("Utility")]
[NodeName("Index of First Match", false)]
[NodeOverload("Core.Utility.IndexOfFirstMatch")]
public class IndexOfFirstObjectMatch<T> : VoidNode<ExecutionContext>
{
	public ObjectArgument<T> Match;

	public readonly ObjectInputList<T> Values = new ObjectInputList<T>();

	public readonly ValueOutput<int> Index;

	public readonly ValueOutput<bool> FoundMatch;

	public IndexOfFirstObjectMatch()
	{
		Index = new ValueOutput<int>(this);
		FoundMatch = new ValueOutput<bool>(this);
	}

	protected override void ComputeOutputs(ExecutionContext context)
	{
		T match = Match.Evaluate(context, default(T));
		int index = -1;
		for (int i = 0; i < Values.Count; i++)
		{
			// Default equality calls Equals on the match, or reports true when both sides are
			// null, so a null Match can hit a connected entry that evaluates to null.
			if (Values.GetInputSource(i) != null && EqualityComparer<T>.Default.Equals(match, Values.Evaluate(i, context, default(T))))
			{
				index = i;
				break;
			}
		}
		ExecutionContextExtensions.Write(Index, index, context);
		ExecutionContextExtensions.Write(FoundMatch, index >= 0, context);
	}
}
