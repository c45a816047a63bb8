/*
 * Base for event nodes that subscribe to one grabbable event. OnGrabbableChanged drops the handler
 * on the previous grabbable, registers a new one and stores both per context, while subclasses
 * supply Register, Unregister and Handle.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction;

[NodeCategory("Interaction/Grabbable")]
public abstract class GrabbableEvents : VoidNode<FrooxEngineContext>
{
    public readonly GlobalRef<IGrabbable> Grabbable;

    private ObjectStore<IGrabbable> _current;
    /// <summary>
    /// The exact delegate passed to Register is kept, since unsubscribing needs that same instance
    /// and a fresh lambda would not remove it.
    /// </summary>
    private ObjectStore<Action<IGrabbable>> _handler;

    protected GrabbableEvents()
    {
        Grabbable = new(this, 0);
    }

    protected abstract void Register(IGrabbable grabbable, Action<IGrabbable> handler);
    protected abstract void Unregister(IGrabbable grabbable, Action<IGrabbable> handler);
    protected abstract void Handle(IGrabbable grabbable, FrooxEngineContext context);

    private void OnGrabbableChanged(IGrabbable grabbable, FrooxEngineContext context)
    {
        var current = _current.Read(context);
        if (current == grabbable) return;

        if (current is not null)
        {
            Unregister(current, _handler.Read(context));
        }

        if (grabbable is not null)
        {
            var path = context.CaptureContextPath();
            context.GetEventDispatcher(out var dispatcher);
            // The event is not handled inline: it is scheduled through the dispatcher on the
            // captured path, and Handle then runs with the context it receives there.
            Action<IGrabbable> handler = g => dispatcher.ScheduleEvent(path, c => Handle(g, c));
            Register(grabbable, handler);

            _current.Write(grabbable, context);
            _handler.Write(handler, context);
        }
        else
        {
            _current.Clear(context);
            _handler.Clear(context);
        }
    }
}
