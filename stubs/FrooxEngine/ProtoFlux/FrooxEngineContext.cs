// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FrooxEngine.ProtoFlux;

/// <summary>
/// The execution context of node graphs run by the engine: the world they run in, the group and
/// scope being run, and the engine's view of time and users.
/// </summary>
/// <remarks>
/// A context made with only a world evaluates nodes that just read the world. Nodes that keep
/// stores, schedule events, use proxies or globals need a context of a
/// <see cref="ProtoFluxNodeGroup"/>: see <see cref="ProtoFluxNodeGroup.CreateContext"/>.
/// </remarks>
public class FrooxEngineContext : ExtendedExecutionContext<FrooxEngineContext>
{
    public FrooxEngineContext(World world, ProtoFluxNodeGroup? group = null)
    {
        World = world;
        Group = group!;
        CurrentScope = group?.Scope ?? new ProtoFluxScope();
        if (group != null)
        {
            RootRuntime = group.Runtime;
            Events = group.Events;
            Changes = group.Changes;
        }
    }

    public World World { get; }

    /// <summary>
    /// The group being run; null for a context made with only a world.
    /// </summary>
    public ProtoFluxNodeGroup Group { get; }

    /// <summary>
    /// Where the values of global references live.
    /// </summary>
    public ProtoFluxScope CurrentScope { get; }

    public ProtoFluxController Controller => World.ProtoFlux;

    public Engine Engine => World.Engine;

    public TimeController Time => World.Time;

    public User LocalUser => World.LocalUser!;

    /// <summary>
    /// How deeply flows that started other flows are nested.
    /// </summary>
    public int ExecutionDepth { get; set; }

    public void InheritExecutionDepthFrom(FrooxEngineContext context) => ExecutionDepth = context.ExecutionDepth;

    /// <summary>
    /// The component the node's group lives on; null without a group.
    /// </summary>
    public Component GetRootContainer(INode node) => Group?.RootContainer!;

    /// <summary>
    /// The slot the node's group lives on; null without a group.
    /// </summary>
    public Slot GetRootSlotContainer(INode node) => GetRootContainer(node)?.Slot!;

    public T Evaluate<T>(ValueInput<T> input, T defaultValue) where T : unmanaged => input.Evaluate(this, defaultValue);

    public T Evaluate<T>(ObjectInput<T> input, T defaultValue) => input.Evaluate(this, defaultValue);

    public override T ReadGlobal<T>(GlobalRef<T> global) => CurrentScope.ReadGlobal(global);

    public override bool WriteGlobal<T>(GlobalRef<T> global, T value) => CurrentScope.WriteGlobal(global, value);
}

/// <summary>
/// The values of the global references of a group's nodes, shared by every context of the group.
/// </summary>
public class ProtoFluxScope
{
    private readonly ExecutionContext values = new();

    /// <summary>
    /// The value written last, or the reference's default.
    /// </summary>
    public T ReadGlobal<T>(GlobalRef<T> global) => values.ReadGlobal(global);

    public bool WriteGlobal<T>(GlobalRef<T> global, T value) => values.WriteGlobal(global, value);
}
