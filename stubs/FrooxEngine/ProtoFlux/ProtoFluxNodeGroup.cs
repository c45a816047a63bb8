// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FrooxEngine.ProtoFlux;

/// <summary>
/// A node group hosted on a slot of a world: it runs the group's scope (the nodes that listen for
/// being added to it), its events, changes and update nodes, and keeps the proxies and global values
/// of its nodes. Made by <see cref="ProtoFluxController.AddGroup"/>.
/// </summary>
public class ProtoFluxNodeGroup
{
    private readonly Dictionary<INode, (ProtoFluxEngineProxy proxy, int users)> proxies = new();
    private readonly HashSet<INode> scoped = new();
    private readonly List<(INode node, NodeContextPath path, Action<FrooxEngineContext> update)> updates = new();
    private readonly List<Task> tasks = new();

    internal ProtoFluxNodeGroup(World world, NodeGroup group, Slot slot)
    {
        World = world;
        Group = group;
        Runtime = group.GetRuntime<ExecutionRuntime<FrooxEngineContext>>()
            ?? throw new ArgumentException($"Group {group} has no {nameof(ExecutionRuntime<FrooxEngineContext>)}", nameof(group));
        RootContainer = slot.AttachComponent<ProtoFluxNodeContainer>(c => c.Group = this);
        Events = new ExecutionEventDispatcher<FrooxEngineContext>((path, action) => ExecuteImmediatelly(path, action));
        Changes = new ExecutionChangesDispatcher<FrooxEngineContext>(group, () => CreateContext());
    }

    public World World { get; }

    public NodeGroup Group { get; }

    /// <summary>
    /// The group's execution runtime: the root runtime of its contexts.
    /// </summary>
    public ExecutionRuntime<FrooxEngineContext> Runtime { get; }

    /// <summary>
    /// The component the group lives on; disabling it or deactivating its slot is seen by the nodes.
    /// </summary>
    public ProtoFluxNodeContainer RootContainer { get; }

    public Slot Slot => RootContainer.Slot;

    public ExecutionEventDispatcher<FrooxEngineContext> Events { get; }

    public ExecutionChangesDispatcher<FrooxEngineContext> Changes { get; }

    public ProtoFluxScope Scope { get; } = new();

    /// <summary>
    /// Whether the group was removed from its world.
    /// </summary>
    public bool IsRemoved { get; private set; }

    /// <summary>
    /// A context of this group for the given path of nested nodes (the root group by default).
    /// </summary>
    public FrooxEngineContext CreateContext(NodeContextPath path = default) => new(World, this) { ContextPath = path };

    private IExecutionRuntime RuntimeFor(NodeContextPath path) =>
        path.PathLength > 0 && path[path.PathLength - 1] is IExecutionNestedNode nested ? nested.TargetRuntime : Runtime;

    /// <summary>
    /// Runs the action now, in a new context of the path, inside a stack frame of the path's runtime.
    /// </summary>
    public void ExecuteImmediatelly(NodeContextPath path, Action<FrooxEngineContext> action)
    {
        var context = CreateContext(path);
        RuntimeFor(path).RunInFrame(context, () => action(context));
    }

    /// <summary>
    /// Runs the async action now, in a new context of the path that keeps its stack frame until the
    /// action ends.
    /// </summary>
    public async Task ExecuteImmediatellyAsync(NodeContextPath path, Func<FrooxEngineContext, Task> action)
    {
        var context = CreateContext(path);
        if (RuntimeFor(path) is not ExecutionRuntime<FrooxEngineContext> runtime)
            throw new InvalidOperationException($"Path {path} does not end in a runtime of {nameof(FrooxEngineContext)}");
        runtime.BeginStackFrame(context);
        try
        {
            await action(context);
        }
        finally
        {
            runtime.EndStackFrame(context);
        }
    }

    /// <summary>
    /// Starts a task of the group on its runtime; it runs until its first wait right away.
    /// </summary>
    public void StartAsyncTask(Func<ExecutionRuntime<FrooxEngineContext>, Task> task)
    {
        tasks.RemoveAll(t => t.IsCompleted);
        tasks.Add(task(Runtime));
    }

    /// <summary>
    /// The tasks started with <see cref="StartAsyncTask"/> that have not finished.
    /// </summary>
    public IEnumerable<Task> RunningTasks => tasks.FindAll(t => !t.IsCompleted);

    /// <summary>
    /// Writes a global reference of a node of the group, telling the node inside a stack frame.
    /// </summary>
    public void WriteGlobal<T>(GlobalRef<T> global, T value) => ExecuteImmediatelly(default, c => global.Write(value, c));

    public void MarkChangeTrackingDirty() => Group.MarkChangeTrackingDirty();

    // Scope

    /// <summary>
    /// Brings the scope up to date with the group's nodes: nodes that listen for scopes and were added
    /// since are told they were added, nodes that were removed are told they were removed. Also
    /// rebuilds the change tracking.
    /// </summary>
    public void Rebuild()
    {
        if (IsRemoved)
            return;
        var current = new List<INode>();
        foreach (var runtime in Group.Runtimes)
            for (int i = 0; i < runtime.NodeCount; i++)
            {
                var node = runtime.GetNodeGeneric(i);
                if (node is IScopeEventListener<FrooxEngineContext>)
                    current.Add(node);
            }
        var currentSet = new HashSet<INode>(current);
        foreach (var node in new List<INode>(scoped))
            if (!currentSet.Contains(node))
                RemoveFromScope(node);
        foreach (var node in current)
            if (scoped.Add(node))
                RunInNodeFrame(node, c => ((IScopeEventListener<FrooxEngineContext>)node).AddedToScope(c));
        Group.RebuildChangeTrackingData();
    }

    private void RemoveFromScope(INode node)
    {
        scoped.Remove(node);
        updates.RemoveAll(u => u.node == node);
        RunInNodeFrame(node, c => ((IScopeEventListener<FrooxEngineContext>)node).RemovedFromScope(c));
    }

    private void RunInNodeFrame(INode node, Action<FrooxEngineContext> action)
    {
        var context = CreateContext();
        var runtime = node.Runtime as IExecutionRuntime ?? Runtime;
        runtime.RunInFrame(context, () => action(context));
    }

    /// <summary>
    /// Takes every node out of the scope and the group out of its world; the proxies go with it.
    /// </summary>
    internal void Remove()
    {
        if (IsRemoved)
            return;
        foreach (var node in new List<INode>(scoped))
            RemoveFromScope(node);
        foreach (var (proxy, _) in proxies.Values)
            proxy.Destroy();
        proxies.Clear();
        IsRemoved = true;
        if (!RootContainer.IsRemoved)
            RootContainer.Destroy();
    }

    // Proxies

    /// <summary>
    /// The node's proxy, attached to the group's slot on first use; <paramref name="users"/> counts
    /// the scopes using it.
    /// </summary>
    internal P AcquireProxy<P>(INode node, NodeContextPath path, out int users) where P : ProtoFluxEngineProxy, new()
    {
        if (proxies.TryGetValue(node, out var entry) && !entry.proxy.IsRemoved)
        {
            users = entry.users + 1;
            proxies[node] = (entry.proxy, users);
            return (P)entry.proxy;
        }
        var proxy = Slot.AttachComponent<P>(p =>
        {
            p.Node.Target = node;
            p.Path.Value = path;
        });
        users = 1;
        proxies[node] = (proxy, 1);
        return proxy;
    }

    /// <summary>
    /// Gives up one use of the node's proxy; returns the uses left, and destroys it when none are.
    /// </summary>
    internal int ReleaseProxy(INode node)
    {
        if (!proxies.TryGetValue(node, out var entry))
            return 0;
        int users = entry.users - 1;
        if (users > 0)
        {
            proxies[node] = (entry.proxy, users);
            return users;
        }
        proxies.Remove(node);
        entry.proxy.Destroy();
        return 0;
    }

    internal P? GetProxy<P>(INode node) where P : ProtoFluxEngineProxy =>
        proxies.TryGetValue(node, out var entry) && !entry.proxy.IsRemoved ? entry.proxy as P : null;

    // Updates

    /// <summary>
    /// Runs the action on the path on every world update, until the node leaves the scope.
    /// </summary>
    public void RegisterUpdate(INode node, NodeContextPath path, Action<FrooxEngineContext> update) => updates.Add((node, path, update));

    public void UnregisterUpdate(INode node, NodeContextPath path) => updates.RemoveAll(u => u.node == node && u.path.Equals(path));

    /// <summary>
    /// One world update of the group: queued events run, then update nodes, then the listeners of
    /// continuously changing outputs, then the events those scheduled.
    /// </summary>
    internal void Update()
    {
        if (IsRemoved || !RootContainer.Enabled || !Slot.IsActive)
            return;
        Group.RebuildChangeTrackingData();
        Events.DispatchEvents();
        foreach (var (_, path, update) in updates.ToArray())
            ExecuteImmediatelly(path, update);
        if (!Group.IgnoreChanges)
        {
            foreach (var listener in new List<ElementPath<INode>>(Group.ContinuousChanges))
                if (listener.element is IExecutionChangeListener<FrooxEngineContext> node)
                    ExecuteImmediatelly(listener.path, node.Changed);
        }
        Events.DispatchEvents();
    }

    public override string ToString() => $"Node group {Group.Name} on {Slot}";
}

/// <summary>
/// The component a node group lives on.
/// </summary>
public class ProtoFluxNodeContainer : Component
{
    public ProtoFluxNodeGroup Group { get; internal set; } = null!;

    protected internal override void OnDestroy() => World.ProtoFlux.RemoveGroup(Group);
}
