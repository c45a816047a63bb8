using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

/// <summary>
/// Sets the element at a specific index to a value type element in a collection.
/// </summary>
/// <typeparam name="TCollection">
/// A type implementing <see cref="IList{T}"/>.
/// </typeparam>
/// <typeparam name="TValue">
/// The unmanaged element type stored in the collection.
/// </typeparam>
/// <remarks>
/// Fails if the collection is invalid or the index is out of bounds.
/// </remarks>
[NodeCategory("Collections")]
[NodeName("SetAt")]
[NodeOverload("Core.Collections.SetAt")]
public class SetAtValue<TCollection, TValue> : ActionNode<ExecutionContext>
	where TCollection : IList<TValue>
	where TValue : unmanaged
{
	/// <summary>
	/// Executes when the element is successfully set.
	/// </summary>
	public Continuation OnSet;

	/// <summary>
	/// Executes if the collection is invalid or the index is out of bounds.
	/// </summary>
	public Continuation OnFail;

	/// <summary>
	/// The element to store at the specified index.
	/// </summary>
	public ValueInput<TValue> Element;

	/// <summary>
	/// The zero-based index where the element will be stored.
	/// </summary>
	public ValueInput<int> Index;

	/// <summary>
	/// The target collection.
	/// </summary>
	public ObjectInput<TCollection> Collection;

	/// <inheritdoc />
	protected override IOperation Run(ExecutionContext context)
	{
		TCollection col = Collection.Evaluate(context);

		// Null and read-only collections fail before the index or element is evaluated.
		if (col == null || col.IsReadOnly)
		{
			return OnFail.Target;
		}

		int index = Index.Evaluate(context);

		// SetAt only overwrites an existing slot and never appends, so index == Count fails as
		// well.
		if (index < 0 || index >= col.Count)
		{
			return OnFail.Target;
		}

		// Element is evaluated last, so it is not evaluated on any failing path.
		col[index] = Element.Evaluate(context);

		return OnSet.Target;
	}
}
