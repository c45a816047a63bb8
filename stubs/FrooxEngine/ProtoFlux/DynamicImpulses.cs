// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System.Threading.Tasks;

namespace FrooxEngine.ProtoFlux;

/// <summary>
/// Runs a dynamic impulse receiver; the context is the sender's, or null when world code sends.
/// </summary>
public delegate void DynamicImpulseHandler(FrooxEngineContext context);

/// <summary>
/// Runs a dynamic impulse receiver with the value sent.
/// </summary>
public delegate void DynamicImpulseHandler<T>(T value, FrooxEngineContext context);

public delegate Task AsyncDynamicImpulseHandler(FrooxEngineContext context);

public delegate Task AsyncDynamicImpulseHandler<T>(T value, FrooxEngineContext context);

/// <summary>
/// A receiver of dynamic impulses: the proxy of a receiver node, found by its tag.
/// </summary>
public interface IDynamicImpulseTarget
{
    string Tag { get; }
}

/// <summary>
/// Sends dynamic impulses to the receivers under a slot whose tag matches; returns how many matched.
/// </summary>
public interface IDynamicImpulseHandler
{
    int TriggerDynamicImpulse(Slot hierarchy, string tag, bool excludeDisabled, FrooxEngineContext sourceContext = null!);

    int TriggerDynamicImpulseWithArgument<T>(Slot hierarchy, string tag, bool excludeDisabled, T value, FrooxEngineContext sourceContext = null!);

    Task<int> TriggerAsyncDynamicImpulse(Slot hierarchy, string tag, bool excludeDisabled, FrooxEngineContext sourceContext = null!);

    Task<int> TriggerAsyncDynamicImpulseWithArgument<T>(Slot hierarchy, string tag, bool excludeDisabled, T value, FrooxEngineContext sourceContext = null!);
}
