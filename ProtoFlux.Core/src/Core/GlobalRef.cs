using System;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Core;

/// <summary>
/// A value a node shares with its host: the host reads it, and writing it notifies the node through
/// its <c>On{Name}Changed</c> method.
/// </summary>
public class GlobalRef<T>
{
    public Node OwnerNode { get; }

    /// <summary>
    /// The index of the reference among its node's global references.
    /// </summary>
    public int Index { get; }

    public GlobalRef(Node owner, int index)
    {
        OwnerNode = owner;
        Index = index;
    }

    /// <summary>
    /// Stores the value in the context's scope and notifies the owner node; false when the scope
    /// refuses the value.
    /// </summary>
    public bool Write(T value, ExecutionContext context)
    {
        if (!context.WriteGlobal(this, value))
            return false;
        ((IExecutionRuntime)OwnerNode.Runtime).GlobalChanged(this, value, context);
        return true;
    }
}

/// <summary>
/// A dynamic list of global references on a node.
/// </summary>
public abstract class GlobalRefList
{
    public Node OwnerNode { get; }
    public int Index { get; }

    protected GlobalRefList(Node owner, int index)
    {
        OwnerNode = owner;
        Index = index;
    }
}

/// <summary>
/// A dynamic list of global references of <typeparamref name="T"/>; its entries are
/// <see cref="ListGlobalRef{T}"/>.
/// </summary>
public class GlobalRefList<T> : GlobalRefList
{
    public GlobalRefList(Node owner, int index) : base(owner, index)
    {
    }
}
