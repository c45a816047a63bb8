/*
 * An action node stores an unmanaged value under an unmanaged key. It takes OnFail only when the
 * dictionary is null or read-only, and OnSet otherwise.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Set")]
[NodeOverload("Core.Collections.SetKey")]
public class SetValueWithValueKey<TDictionary, TKey, TValue> : ActionNode<ExecutionContext>
    where TDictionary : IDictionary<TKey, TValue>
    where TKey : unmanaged
    where TValue : unmanaged
{
    public ObjectInput<TDictionary> Dictionary;
    public ValueInput<TKey> Key;
    public ValueInput<TValue> Value;

    public Continuation OnSet;
    public Continuation OnFail;

    protected override IOperation Run(ExecutionContext context)
    {
        TDictionary? dict = Dictionary.Evaluate(context);
        if (dict == null || dict.IsReadOnly)
        {
            return OnFail.Target;
        }

        TKey key = Key.Evaluate(context);
        TValue value = Value.Evaluate(context);
        // The indexer adds a new key or overwrites an existing one, so {1: 10} set with key 1 and
        // value 20 becomes {1: 20}. This is why there is no already-exists branch.
        dict[key] = value;

        return OnSet.Target;
    }
}
