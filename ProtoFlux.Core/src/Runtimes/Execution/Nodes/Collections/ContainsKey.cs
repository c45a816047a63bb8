/*
 * Two pure function nodes report whether a dictionary holds a key, one for unmanaged keys and one
 * for object keys. They read their arguments by position from the execution context. When the
 * dictionary or an object key is null they return false rather than failing.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Contains Key")]
[NodeOverload("Core.Collections.ContainsKey")]
public class ContainsValueKey<TDictionary, TKey, TValue> : ValueFunctionNode<ExecutionContext, bool>
    where TDictionary : IDictionary<TKey, TValue>
    where TKey : unmanaged
{
    public ObjectArgument<TDictionary> Dictionary;
    public ValueArgument<TKey> Key;

    protected override bool Compute(ExecutionContext context)
    {
        // Slot 0 is read as the dictionary and slot 1 as the key, in the same order as the
        // argument fields above, so keep the two in step.
        TDictionary? dict = ExecutionContextExtensions.ReadObject<TDictionary>(0, context);
        if (dict == null)
        {
            return false;
        }

        TKey key = ExecutionContextExtensions.ReadValue<TKey>(1, context);

        return dict.ContainsKey(key);
    }
}

[NodeCategory("Collections")]
[NodeName("Contains Key")]
[NodeOverload("Core.Collections.ContainsKey")]
public class ContainsObjectKey<TDictionary, TKey, TValue> : ValueFunctionNode<ExecutionContext, bool>
    where TDictionary : IDictionary<TKey, TValue>
{
    public ObjectArgument<TDictionary> Dictionary;
    public ObjectArgument<TKey> Key;

    protected override bool Compute(ExecutionContext context)
    {
        TDictionary? dict = ExecutionContextExtensions.ReadObject<TDictionary>(0, context);
        if (dict == null)
        {
            return false;
        }

        // A null key returns false before ContainsKey is called, because standard dictionaries
        // throw on a null key.
        TKey? key = ExecutionContextExtensions.ReadObject<TKey>(1, context);
        if (key == null)
        {
            return false;
        }

        return dict.ContainsKey(key);
    }
}
