/*
 * Four function nodes look up a key in a dictionary, split by whether the key and the value are
 * unmanaged values or objects. Each reads the dictionary from argument slot 0 and the key from
 * slot 1. The lookup uses TryGetValue, so a missing key never throws. Every failure case returns
 * default for TValue: a null dictionary, a null object key or an absent key.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("[key]")]
[NodeOverload("Core.Collections.GetKey")]
public class GetValueWithValueKey<TDictionary, TKey, TValue> : ValueFunctionNode<ExecutionContext, TValue>
    where TDictionary : IDictionary<TKey, TValue>
    where TKey : unmanaged
    where TValue : unmanaged
{
    public ObjectArgument<TDictionary> Dictionary;
    public ValueArgument<TKey> Key;

    protected override TValue Compute(ExecutionContext context)
    {
        TDictionary? dict = ExecutionContextExtensions.ReadObject<TDictionary>(0, context);
        if (dict == null)
        {
            // For unmanaged TValue, default is zero or false, for example 0 for int.
            return default;
        }

        TKey key = ExecutionContextExtensions.ReadValue<TKey>(1, context);

        // TryGetValue avoids the exception the indexer throws on a missing key. With {2: 5}, key 2
        // gives 5 and key 4 gives 0, the same result as a stored 0, so a default value that is
        // present looks just like an absent key.
        if (dict.TryGetValue(key, out TValue result))
        {
            return result;
        }

        return default;
    }
}

[NodeCategory("Collections")]
[NodeName("[key]")]
[NodeOverload("Core.Collections.GetKey")]
public class GetValueWithObjectKey<TDictionary, TKey, TValue> : ValueFunctionNode<ExecutionContext, TValue>
    where TDictionary : IDictionary<TKey, TValue>
    where TValue : unmanaged
{
    public ObjectArgument<TDictionary> Dictionary;
    public ObjectArgument<TKey> Key;

    protected override TValue Compute(ExecutionContext context)
    {
        TDictionary? dict = ExecutionContextExtensions.ReadObject<TDictionary>(0, context);
        if (dict == null)
        {
            return default;
        }

        TKey? key = ExecutionContextExtensions.ReadObject<TKey>(1, context);
        // A null object key returns default without calling the dictionary, which would reject it.
        if (key == null)
        {
            return default;
        }

        if (dict.TryGetValue(key, out TValue result))
        {
            return result;
        }

        return default;
    }
}

/// <summary>
/// TValue has no unmanaged constraint here, so when TValue is a reference type, the default
/// returned on failure is null.
/// </summary>
[NodeCategory("Collections")]
[NodeName("[key]")]
[NodeOverload("Core.Collections.GetKey")]
public class GetObjectWithValueKey<TDictionary, TKey, TValue> : ObjectFunctionNode<ExecutionContext, TValue>
    where TDictionary : IDictionary<TKey, TValue>
    where TKey : unmanaged
{
    public ObjectArgument<TDictionary> Dictionary;
    public ValueArgument<TKey> Key;

    protected override TValue Compute(ExecutionContext context)
    {
        TDictionary? dict = ExecutionContextExtensions.ReadObject<TDictionary>(0, context);
        if (dict == null)
        {
            return default;
        }

        TKey key = ExecutionContextExtensions.ReadValue<TKey>(1, context);

        if (dict.TryGetValue(key, out TValue result))
        {
            return result;
        }

        return default;
    }
}

[NodeCategory("Collections")]
[NodeName("[key]")]
[NodeOverload("Core.Collections.GetKey")]
public class GetObjectWithObjectKey<TDictionary, TKey, TValue> : ObjectFunctionNode<ExecutionContext, TValue>
    where TDictionary : IDictionary<TKey, TValue>
{
    public ObjectArgument<TDictionary> Dictionary;
    public ObjectArgument<TKey> Key;

    protected override TValue Compute(ExecutionContext context)
    {
        TDictionary? dict = ExecutionContextExtensions.ReadObject<TDictionary>(0, context);
        if (dict == null)
        {
            return default;
        }

        TKey? key = ExecutionContextExtensions.ReadObject<TKey>(1, context);
        if (key == null)
        {
            return default;
        }

        if (dict.TryGetValue(key, out TValue result))
        {
            return result;
        }

        return default;
    }
}
