/*
 * Two action nodes remove a key from a dictionary, one for unmanaged keys and one for object keys.
 * Each evaluates the dictionary first and takes OnFail when it is null or read-only. It then calls
 * Remove and goes to OnRemoved when an entry was deleted, or to OnDoesNotExist when the key was
 * absent.
 */
using System.Collections;
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("RemoveKey")]
[NodeOverload("Core.Collections.RemoveKey")]
public class RemoveValueKey<TDictionary, TKey, TValue> : ActionNode<ExecutionContext>
    where TDictionary : IDictionary<TKey, TValue>
    where TKey : unmanaged
{
    public Continuation OnRemoved;
    public Continuation OnDoesNotExist;
    public Continuation OnFail;

    public ValueInput<TKey> Key;
    public ObjectInput<TDictionary> Collection;

    protected override IOperation Run(ExecutionContext context)
    {
        TDictionary? collection = Collection.Evaluate(context);
        if (collection == null || collection.IsReadOnly)
        {
            return OnFail.Target;
        }

        var key = Key.Evaluate(context);
        // Remove reports whether the key was present. Removing key 4 from {4: 1} takes OnRemoved,
        // and a second removal of 4 takes OnDoesNotExist.
        return collection.Remove(key) ? OnRemoved.Target : OnDoesNotExist.Target;
    }
}

[NodeCategory("Collections")]
[NodeName("RemoveKey")]
[NodeOverload("Core.Collections.RemoveKey")]
public class RemoveObjectKey<TDictionary, TKey, TValue> : ActionNode<ExecutionContext>
    where TDictionary : IDictionary<TKey, TValue>
{
    public Continuation OnRemoved;
    public Continuation OnDoesNotExist;
    public Continuation OnFail;

    public ObjectInput<TKey> Key;
    public ObjectInput<TDictionary> Collection;

    protected override IOperation Run(ExecutionContext context)
    {
        TDictionary? collection = Collection.Evaluate(context);
        if (collection == null || collection.IsReadOnly)
        {
            return OnFail.Target;
        }

        var key = Key.Evaluate(context);
        // A null object key counts as a failure, not a missing key, so it takes OnFail.
        if (key == null)
        {
            return OnFail.Target;
        }

        return collection.Remove(key) ? OnRemoved.Target : OnDoesNotExist.Target;
    }
}
