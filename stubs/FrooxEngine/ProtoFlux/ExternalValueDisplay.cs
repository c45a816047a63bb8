// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FrooxEngine.ProtoFlux;

/// <summary>
/// Display node for unmanaged values, the value twin of the core's ExternalObjectDisplay: it pushes
/// the evaluated input to the host through <see cref="OnDisplay"/> whenever the runtime reports a change.
/// </summary>
[NodeCategory("Core")]
[NodeName("Display")]
[NodeOverload("Core.Display")]
public class ExternalValueDisplay<C, T> : VoidNode<C>, IExecutionChangeListener<C>
    where C : ExtendedExecutionContext<C>
    where T : unmanaged
{
    public ValueInput<T> Input;

    public bool InputListensToChanges { get; set; } = true;

    public DisplayHandler<C, T>? OnDisplay;

    public void Changed(C context) => OnDisplay?.Invoke(Input.Evaluate(context), context);
}
