// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System.Collections.Generic;
using ProtoFlux.Core;

namespace FrooxEngine.ProtoFlux;

/// <summary>
/// The node groups a world runs.
/// </summary>
public class ProtoFluxController
{
    private readonly List<ProtoFluxNodeGroup> groups = new();

    internal ProtoFluxController(World world)
    {
        World = world;
    }

    public World World { get; }

    public IReadOnlyList<ProtoFluxNodeGroup> Groups => groups;

    /// <summary>
    /// Hosts a node group that has an execution runtime of <see cref="FrooxEngineContext"/> on a slot
    /// and adds its nodes to the group's scope. Nodes added to the group later join the scope at the
    /// next <see cref="Rebuild"/>.
    /// </summary>
    public ProtoFluxNodeGroup AddGroup(NodeGroup group, Slot slot)
    {
        var engineGroup = new ProtoFluxNodeGroup(World, group, slot);
        groups.Add(engineGroup);
        engineGroup.Rebuild();
        return engineGroup;
    }

    /// <summary>
    /// Takes the group out of the world: its nodes leave the scope and its proxies are destroyed.
    /// Destroying the group's slot does the same.
    /// </summary>
    public void RemoveGroup(ProtoFluxNodeGroup group)
    {
        if (groups.Remove(group))
            group.Remove();
    }

    /// <summary>
    /// Brings the scopes of all groups up to date with their nodes.
    /// </summary>
    public void Rebuild()
    {
        foreach (var group in groups.ToArray())
            group.Rebuild();
    }

    /// <summary>
    /// A new context of the same group, path and scope as the given one, for work that outlives it.
    /// </summary>
    public FrooxEngineContext CaptureContextFrom(FrooxEngineContext context) => new(context.World, context.Group)
    {
        ContextPath = context.ContextPath,
        RootRuntime = context.RootRuntime,
        Events = context.Events,
        Changes = context.Changes,
    };

    /// <summary>
    /// Gives back a context from <see cref="CaptureContextFrom"/>; the reference is cleared.
    /// </summary>
    public void ReturnContext(ref FrooxEngineContext context) => context = null!;

    internal void Update()
    {
        foreach (var group in groups.ToArray())
            group.Update();
    }
}
