/*
 * Fires OnReceived when the referenced receiver surface raises OnLocalReceived, and exposes the
 * received grabbable and the grabber it came from as outputs. OnSourceChanged moves one stored
 * handler from the old surface to the new one, per context. Each event is scheduled through the
 * dispatcher rather than run inline.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction;

[NodeCategory("Interaction/Grabbable")]
public class OnGrabbableReceiverSurfaceReceived : VoidNode<FrooxEngineContext>
{
    public readonly GlobalRef<GrabbableReceiverSurface> Source;
    public Call OnReceived;
    public readonly ObjectOutput<IGrabbable> ReceivedGrabbable;
    public readonly ObjectOutput<Grabber> FromGrabber;

    /// <summary>
    /// The outputs are filled by Received, not by evaluating the node.
    /// </summary>
    public override bool CanBeEvaluated => false;

    private ObjectStore<GrabbableReceiverSurface> _current;
    private ObjectStore<Action<IGrabbable, Grabber>> _handler;

    public OnGrabbableReceiverSurfaceReceived()
    {
        Source = new(this, 0);
        ReceivedGrabbable = new(this);
        FromGrabber = new(this);
    }

    private void OnSourceChanged(GrabbableReceiverSurface surface, FrooxEngineContext context)
    {
        var current = _current.Read(context);
        if (surface == current) return;

        if (current is not null)
        {
            // Removal uses the stored delegate because a new lambda would not match the one that
            // was subscribed.
            current.OnLocalReceived -= _handler.Read(context);
        }

        if (surface is not null)
        {
            var path = context.CaptureContextPath();
            context.GetEventDispatcher(out var dispatcher);
            Action<IGrabbable, Grabber> handler = (grabbable, grabber) =>
                dispatcher.ScheduleEvent(path, c => Received(grabbable, grabber, c));
            surface.OnLocalReceived += handler;

            _current.Write(surface, context);
            _handler.Write(handler, context);
        }
        else
        {
            _current.Clear(context);
            _handler.Clear(context);
        }
    }

    private void Received(IGrabbable grabbable, Grabber grabber, FrooxEngineContext context)
    {
        // Both outputs are written before OnReceived executes, so nodes downstream read this
        // event's values.
        ReceivedGrabbable.Write(grabbable, context);
        FromGrabber.Write(grabber, context);
        OnReceived.Execute(context);
    }
}
