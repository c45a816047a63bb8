// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FrooxEngine.ProtoFlux;

/// <summary>
/// A component that stands for a node in the world, so that world code can find and reach it (a
/// dynamic impulse receiver under a slot, a node told about saving). It is attached to the slot of
/// the node's group, one per node, shared by the scopes that use the node.
/// </summary>
public abstract class ProtoFluxEngineProxy : Component
{
    protected Sync<bool> persistent = null!;
    protected Sync<int> updateOrder = null!;

    /// <summary>
    /// The node the proxy stands for.
    /// </summary>
    public SyncRef<INode> Node { get; private set; } = null!;

    /// <summary>
    /// The path of nested nodes the proxy was made for.
    /// </summary>
    public Sync<NodeContextPath> Path { get; private set; } = null!;

    protected ProtoFluxEngineProxy()
    {
        InitializeSyncMembers();
    }

    /// <summary>
    /// Creates the fields; derived proxies create theirs after calling the base.
    /// </summary>
    protected virtual void InitializeSyncMembers()
    {
        persistent = new Sync<bool>(false);
        updateOrder = new Sync<int>();
        Node = new SyncRef<INode>();
        Path = new Sync<NodeContextPath>();
    }

    /// <summary>
    /// The fields by index: persistent, update order, enabled, node, path, then those of derived proxies.
    /// </summary>
    public virtual ISyncMember GetSyncMember(int index) => index switch
    {
        0 => persistent,
        1 => updateOrder,
        2 => EnabledField,
        3 => Node,
        4 => Path,
        _ => throw new ArgumentOutOfRangeException(nameof(index)),
    };

    /// <summary>
    /// Told that its slot is being saved; see <see cref="World.RaiseSaving"/>.
    /// </summary>
    protected virtual void OnSaving(SaveControl control)
    {
    }

    /// <summary>
    /// Told that its slot was loaded; see <see cref="World.RaiseLoaded"/>.
    /// </summary>
    protected virtual void OnLoading(DataTreeNode node, LoadControl control)
    {
    }

    internal void RaiseSaving(SaveControl control) => OnSaving(control);

    internal void RaiseLoading(DataTreeNode node, LoadControl control) => OnLoading(node, control);
}

/// <summary>
/// A proxy that remembers the last value a node saw.
/// </summary>
public interface ILastValueProxy<T>
{
    T Last { get; set; }
}

/// <summary>
/// A node placed in the world: it has a root container it can fall back on.
/// </summary>
public interface IMappableNode : INode
{
}

/// <summary>
/// A node with a proxy in the world. When the node joins a scope of a group the proxy is attached to
/// the group's slot (or the one already there is shared) and <see cref="ProxyAdded"/> runs; when it
/// leaves, <see cref="ProxyRemoved"/> runs, told whether another scope still uses the proxy.
/// </summary>
public abstract class ProxyVoidNode<C, P> : VoidNode<C>, IScopeEventListener<C>
    where C : FrooxEngineContext
    where P : ProtoFluxEngineProxy, new()
{
    public void AddedToScope(C context)
    {
        if (context.Group == null)
            return;
        var proxy = context.Group.AcquireProxy<P>(this, context.ContextPath, out int users);
        if (users == 1)
            ProxyAdded(proxy, context);
    }

    public void RemovedFromScope(C context)
    {
        var proxy = GetProxy(context);
        if (proxy == null)
            return;
        int left = context.Group.ReleaseProxy(this);
        ProxyRemoved(proxy, context, left > 0);
    }

    /// <summary>
    /// The node's proxy in the context's group; null when there is none.
    /// </summary>
    protected P? GetProxy(C context) => context.Group?.GetProxy<P>(this);

    /// <summary>
    /// Runs when the proxy was attached for the node.
    /// </summary>
    protected virtual void ProxyAdded(P proxy, C context)
    {
    }

    /// <summary>
    /// Runs when a scope stops using the proxy; it is destroyed unless <paramref name="inUseByAnotherInstance"/>.
    /// </summary>
    protected virtual void ProxyRemoved(P proxy, C context, bool inUseByAnotherInstance)
    {
    }
}
