using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

/// <summary>
/// Sets the element at a specific index to a reference type element in a collection.
/// </summary>
/// <typeparam name="TCollection">
/// A type implementing <see cref="IList{T}"/> where the element type is a reference type.
/// </typeparam>
/// <typeparam name="TValue">
/// The reference element type stored in the collection.
/// </typeparam>
/// <remarks>
/// Fails if the collection is invalid or the index is out of bounds.
/// </remarks>
[NodeCategory("Collections")]
[NodeName("SetAt")]
[NodeOverload("Core.Collections.SetAt")]
public class SetAtObject<TCollection, TValue> : ActionNode<ExecutionContext>
	where TCollection : IList<TValue>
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
	public ObjectInput<TValue> Element;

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

		// Only existing slots can be replaced. Count itself is out of range, so an empty list
		// always fails.
		if (index < 0 || index >= col.Count)
		{
			return OnFail.Target;
		}

		// A null element is stored as given. Element is evaluated only after the bounds check
		// passes.
		col[index] = Element.Evaluate(context);

		return OnSet.Target;
	}
}
