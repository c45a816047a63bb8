/*
 * Three function nodes return an element count: one for the non-generic ICollection, one for
 * ICollection<TValue> and one for IReadOnlyCollection<TValue>. This lets a type that exposes only
 * one of these interfaces still be counted. Each reads the collection from argument slot 0 and
 * returns its Count.
 */
using System.Collections;
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Count")]
[NodeOverload("Core.Collections.Count")]
public class Count<TCollection> : ValueFunctionNode<ExecutionContext, int> where TCollection : ICollection
{
    public ObjectArgument<TCollection> Collection;

    protected override int Compute(ExecutionContext context)
    {
        TCollection? collection = ExecutionContextExtensions.ReadObject<TCollection>(0, context);
        // A null collection counts as 0, the same result as an empty one, so the output cannot
        // tell the two apart.
        if (collection == null) return 0;
        return collection.Count;
    }
}

[NodeCategory("Collections")]
[NodeName("Count")]
[NodeOverload("Core.Collections.Count")]
public class Count<TCollection, TValue> : ValueFunctionNode<ExecutionContext, int> where TCollection : ICollection<TValue>
{
    public ObjectArgument<TCollection> Collection;

    protected override int Compute(ExecutionContext context)
    {
        TCollection? collection = ExecutionContextExtensions.ReadObject<TCollection>(0, context);
        if (collection == null) return 0;
        return collection.Count;
    }
}

/// <summary>
/// This overload covers types that implement IReadOnlyCollection&lt;TValue&gt; but not
/// ICollection&lt;TValue&gt;, such as read-only list wrappers.
/// </summary>
[NodeCategory("Collections")]
[NodeName("Count")]
[NodeOverload("Core.Collections.Count")]
public class ReadOnlyCount<TCollection, TValue> : ValueFunctionNode<ExecutionContext, int>
    where TCollection : IReadOnlyCollection<TValue>
{
    public ObjectArgument<TCollection> Collection;

    protected override int Compute(ExecutionContext context)
    {
        TCollection? collection = ExecutionContextExtensions.ReadObject<TCollection>(0, context);
        if (collection == null) return 0;
        return collection.Count;
    }
}
