/*
 * Keeps an ordered list of call impulses, each holding a synchronous operation or no target.
 * AddImpulse appends, RemoveImpulse drops the last entry, and the index-based methods read or
 * replace targets.
 */
using System;
using System.Collections.Generic;

namespace ProtoFlux.Core;

/// <summary>
/// Implementation of simple a impulse list which just holds a list of synchronous
/// operations to be executed as a sequence.
/// </summary>
public class CallList : IImpulseList
{
    /// <inheritdoc/>
    public int Count => calls.Count;

    private class InternalCall : ICall
    { 
        public ISyncOperation Target { get; set; }

        public ImpulseType ImpulseType => ImpulseType.Call;

        IOperation IImpulse.Target { 
            get => Target;
            // Setting through the interface casts the value, so a non-synchronous operation throws
            // InvalidCastException while null clears the target.
            set => Target = (ISyncOperation)value;
        }
    }

    private List<InternalCall> calls = new();

    /// <inheritdoc/>
    public IImpulse AddImpulse(IOperation target = null)
    {
        if(target is ISyncOperation sync)
        {
            var call = new InternalCall();
            call.Target = sync;
            calls.Add(call);
            return call;
        }
        else if(target == null)
        {
            // A null target still appends an entry, leaving its Target null until it is set later.
            var call = new InternalCall();
            calls.Add(call);
            return call;
        }
        else throw new ArgumentException($"Invalid target operation: {target}");
    }

    /// <inheritdoc/>
    public void RemoveImpulse()
    {
        // On an empty list the index becomes -1, so RemoveAt throws.
        calls.RemoveAt(calls.Count - 1);
    }

    /// <inheritdoc/>
    public void Clear()
    {
        calls.Clear();
    }

    /// <inheritdoc/>
    public IImpulse GetImpulse(int index)
    {
        return calls[index];
    }

    /// <inheritdoc/>
    public ImpulseType GetImpulseType(int index)
    {
        // Every entry is a call, so the index is never checked and an out-of-range index does not
        // throw.
        return ImpulseType.Call;
    }

    /// <inheritdoc/>
    public IOperation GetImpulseTarget(int index)
    {
        return calls[index].Target;
    }

    /// <inheritdoc/>
    public void SetImpulseTarget(int index, IOperation target)
    {
        calls[index].Target = (ISyncOperation)target;
    }
}
