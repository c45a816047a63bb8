// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FrooxEngine.ProtoFlux;

/// <summary>
/// A value node that also runs on every world update, from when it joins its group's scope until it
/// leaves it: <see cref="RunUpdate"/> keeps its state, <c>Compute</c> reads it.
/// </summary>
public abstract class ValueFunctionUpdateBase<T> : ValueFunctionNode<FrooxEngineContext, T>, IScopeEventListener<FrooxEngineContext>
    where T : unmanaged
{
    /// <summary>
    /// Runs once per world update, in a context of the scope's path.
    /// </summary>
    protected abstract void RunUpdate(FrooxEngineContext context);

    /// <summary>
    /// Runs when the node joined a scope, after its update was registered.
    /// </summary>
    protected virtual void OnAddedToScope(FrooxEngineContext context, NodeContextPath path)
    {
    }

    protected virtual void OnRemovedFromScope(FrooxEngineContext context, NodeContextPath path)
    {
    }

    public void AddedToScope(FrooxEngineContext context)
    {
        var path = context.CaptureContextPath();
        context.Group?.RegisterUpdate(this, path, RunUpdate);
        OnAddedToScope(context, path);
    }

    public void RemovedFromScope(FrooxEngineContext context)
    {
        var path = context.CaptureContextPath();
        context.Group?.UnregisterUpdate(this, path);
        OnRemovedFromScope(context, path);
    }
}
