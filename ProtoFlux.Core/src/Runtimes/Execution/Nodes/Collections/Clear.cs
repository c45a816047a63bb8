/*
 * Two action nodes empty a collection, one for the non-generic IList and one for
 * ICollection<TValue>. Each goes to OnFail when the evaluated collection is null or read-only, and
 * otherwise clears it and continues to OnCleared.
 */
using System.Collections;
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Clear")]
[NodeOverload("Core.Collections.Clear")]
public class Clear<TCollection> : ActionNode<ExecutionContext> where TCollection : IList
{
    public Continuation OnCleared;
    public Continuation OnFail;
    public ObjectInput<TCollection> Collection;

    protected override IOperation Run(ExecutionContext context)
    {
        TCollection? collection = Collection.Evaluate(context);
        // Clearing a collection that is already empty still succeeds and takes OnCleared. Only a
        // missing or read-only collection fails.
        if (collection == null || collection.IsReadOnly)
        {
            return OnFail.Target;
        }

        collection.Clear();
        return OnCleared.Target;
    }
}

/// <summary>
/// TValue is needed only to name ICollection&lt;TValue&gt;; the node never reads an element.
/// </summary>
[NodeCategory("Collections")]
[NodeName("Clear")]
[NodeOverload("Core.Collections.Clear")]
public class Clear<TCollection, TValue> : ActionNode<ExecutionContext> where TCollection : ICollection<TValue>
{
    public Continuation OnCleared;
    public Continuation OnFail;
    public ObjectInput<TCollection> Collection;

    protected override IOperation Run(ExecutionContext context)
    {
        TCollection? collection = Collection.Evaluate(context);
        if (collection == null || collection.IsReadOnly)
        {
            return OnFail.Target;
        }

        collection.Clear();
        return OnCleared.Target;
    }
}
