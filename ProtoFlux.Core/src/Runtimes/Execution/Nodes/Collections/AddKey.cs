/*
 * Four action nodes insert a key and value into an IDictionary, one for each mix of unmanaged
 * value or object for the key and for the value. Each one evaluates the dictionary first and goes
 * to OnFail when it is null or read-only. It then evaluates the key and value and calls TryAdd,
 * going to OnAdded for a new key and OnAlreadyExists when the key was already present. The
 * object-key variants also go to OnFail on a null key.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

/// <summary>
/// Key and value are both unmanaged here, so neither can be null and nothing needs a null check
/// after evaluation.
/// </summary>
[NodeCategory("Collections")]
[NodeName("Add")]
[NodeOverload("Core.Collections.AddKey")]
public class AddValueWithValueKey<TDictionary, TKey, TValue> : ActionNode<ExecutionContext>
    where TDictionary : IDictionary<TKey, TValue>
    where TKey : unmanaged
    where TValue : unmanaged
{
    public ObjectInput<TDictionary> Dictionary;
    public ValueInput<TKey> Key;
    public ValueInput<TValue> Value;

    public Continuation OnAdded;
    public Continuation OnAlreadyExists;
    public Continuation OnFail;

    protected override IOperation Run(ExecutionContext context)
    {
        TDictionary? dict = Dictionary.Evaluate(context);
        // Checking IsReadOnly first sends a read-only dictionary to OnFail, so the add call never
        // runs against it and cannot throw.
        if (dict == null || dict.IsReadOnly)
        {
            return OnFail.Target;
        }

        TKey key = Key.Evaluate(context);
        TValue value = Value.Evaluate(context);

        // TryAdd leaves an existing entry untouched: with {3: 7}, adding key 3 with value 9
        // returns false and goes to OnAlreadyExists, and 3 still maps to 7.
        return dict.TryAdd(key, value) ? OnAdded.Target : OnAlreadyExists.Target;
    }
}

[NodeCategory("Collections")]
[NodeName("Add")]
[NodeOverload("Core.Collections.AddKey")]
public class AddValueWithObjectKey<TDictionary, TKey, TValue> : ActionNode<ExecutionContext>
    where TDictionary : IDictionary<TKey, TValue>
    where TValue : unmanaged
{
    public ObjectInput<TDictionary> Dictionary;
    public ObjectInput<TKey> Key;
    public ValueInput<TValue> Value;

    public Continuation OnAdded;
    public Continuation OnAlreadyExists;
    public Continuation OnFail;

    protected override IOperation Run(ExecutionContext context)
    {
        TDictionary? dict = Dictionary.Evaluate(context);
        if (dict == null || dict.IsReadOnly)
        {
            return OnFail.Target;
        }

        TKey? key = Key.Evaluate(context);
        // A null object key is turned away before the dictionary sees it, because standard
        // dictionaries such as Dictionary throw on null keys.
        if (key == null)
        {
            return OnFail.Target;
        }

        TValue value = Value.Evaluate(context);

        return dict.TryAdd(key, value) ? OnAdded.Target : OnAlreadyExists.Target;
    }
}

[NodeCategory("Collections")]
[NodeName("Add")]
[NodeOverload("Core.Collections.AddKey")]
public class AddObjectWithValueKey<TDictionary, TKey, TValue> : ActionNode<ExecutionContext>
    where TDictionary : IDictionary<TKey, TValue>
    where TKey : unmanaged
{
    public ObjectInput<TDictionary> Dictionary;
    public ValueInput<TKey> Key;
    public ObjectInput<TValue> Value;

    public Continuation OnAdded;
    public Continuation OnAlreadyExists;
    public Continuation OnFail;

    protected override IOperation Run(ExecutionContext context)
    {
        TDictionary? dict = Dictionary.Evaluate(context);
        if (dict == null || dict.IsReadOnly)
        {
            return OnFail.Target;
        }

        TKey key = Key.Evaluate(context);
        // The value is an object and is not null-checked, so a null value is stored under the key
        // like any other value.
        TValue value = Value.Evaluate(context);

        return dict.TryAdd(key, value) ? OnAdded.Target : OnAlreadyExists.Target;
    }
}

[NodeCategory("Collections")]
[NodeName("Add")]
[NodeOverload("Core.Collections.AddKey")]
public class AddObjectWithObjectKey<TDictionary, TKey, TValue> : ActionNode<ExecutionContext>
    where TDictionary : IDictionary<TKey, TValue>
{
    public ObjectInput<TDictionary> Dictionary;
    public ObjectInput<TKey> Key;
    public ObjectInput<TValue> Value;

    public Continuation OnAdded;
    public Continuation OnAlreadyExists;
    public Continuation OnFail;

    protected override IOperation Run(ExecutionContext context)
    {
        TDictionary? dict = Dictionary.Evaluate(context);
        if (dict == null || dict.IsReadOnly)
        {
            return OnFail.Target;
        }

        TKey? key = Key.Evaluate(context);
        if (key == null)
        {
            return OnFail.Target;
        }

        TValue value = Value.Evaluate(context);

        return dict.TryAdd(key, value) ? OnAdded.Target : OnAlreadyExists.Target;
    }
}
