/*
 * Turns LocomotionGrip events into ProtoFlux flow. OnGripChanged moves the subscription from the
 * grip stored for this context to the given one, and keeps the registered delegate so it can be
 * removed later. When the grip raises the event, the delegate schedules Handle on the captured
 * context path. Handle writes the locomotion module and gripping body node outputs, then fires
 * OnEvent. Each subclass chooses which grip event to use.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using Renderite.Shared;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;

[NodeCategory("Physics/Events")]
public abstract class GripEvents : VoidNode<FrooxEngineContext>
{
    public readonly GlobalRef<LocomotionGrip> Grip;

    public Call OnEvent;
    public readonly ObjectOutput<ILocomotionModule> Module;
    public readonly ValueOutput<BodyNode> GrippingBodyNode;

    private ObjectStore<LocomotionGrip> _current;
    private ObjectStore<GripEvent> _handler;

    protected abstract void Register(LocomotionGrip grip, GripEvent handler);
    protected abstract void Unregister(LocomotionGrip grip, GripEvent handler);

    public override bool CanBeEvaluated => false;

    private void OnGripChanged(LocomotionGrip grip, FrooxEngineContext context)
    {
        LocomotionGrip current = _current.Read(context);

        if (current == grip) return;

        // unregister from current if any
        if (current is not null)
        {
            Unregister(current, _handler.Read(context));
        }

        // register to new grip
        if (grip is not null)
        {
            var path = context.CaptureContextPath();
            context.GetEventDispatcher(out var dispatcher);

            // A new lambda is built for each event to capture the module and node, because the
            // dispatched callback receives only the context.
            GripEvent handler = (m, n) => dispatcher.ScheduleEvent(path, c => Handle(m, n, c), runImmediatelyIfPossible: true);

            Register(grip, handler);

            _current.Write(grip, context);
            _handler.Write(handler, context);
            return;
        }

        _current.Clear(context);
        _handler.Clear(context);
    }

    private void Handle(ILocomotionModule module, BodyNode node, FrooxEngineContext context)
    {
        Module.Write(module, context);
        GrippingBodyNode.Write(node, context);
        OnEvent.Execute(context);
    }
}
