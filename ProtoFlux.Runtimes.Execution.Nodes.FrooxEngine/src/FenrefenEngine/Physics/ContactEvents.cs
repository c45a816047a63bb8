/*
 * Turns collider contact events into ProtoFlux flow. Given a new collider, OnColliderChanged
 * detaches the stored handler from the previous collider and attaches a fresh one to the new
 * collider. That handler schedules HandleEvent through the context's event dispatcher at the
 * captured context path. HandleEvent then writes the other collider to Other and fires OnEvent.
 * Each subclass picks the contact event it subscribes to: start, stay or end.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;

[NodeCategory("Physics/Events")]
public abstract class ContactEventNode : VoidNode<FrooxEngineContext>
{
    // global references
    public readonly GlobalRef<ICollider> Collider;

    // event outputs
    public Call OnEvent;
    public readonly ObjectOutput<ICollider> Other;

    /// <summary>
    /// These per-context stores hold the subscribed collider and the exact delegate registered on
    /// it. The same delegate instance is needed later, because -= removes only a matching delegate.
    /// </summary>
    ObjectStore<ICollider> _current;
    ObjectStore<ContactEvent> _handler;

    NodeEventHandler<FrooxEngineContext> _cachedEventHandler;

    protected abstract void Register(ICollider collider, ContactEvent handler);
    protected abstract void Unregister(ICollider collider, ContactEvent handler);

    public override bool CanBeEvaluated => false;

    private void OnColliderChanged(ICollider collider, FrooxEngineContext context)
    {
        var current = _current.Read(context);
        if (current == collider)
            return;

        // unregister from current collidable if any
        if (current is not null)
        {
            Unregister(current, _handler.Read(context));
        }

        // register to new collidable
        if (collider is not null)
        {
            // The delegate is created once per node and shared across contexts. The per-context
            // path and dispatcher live in the closure built below.
            _cachedEventHandler ??= HandleEvent;

            var path = context.CaptureContextPath();
            context.GetEventDispatcher(out var dispatcher);

            ContactEvent handler = (c, o) => dispatcher.ScheduleEvent(path, _cachedEventHandler, o, runImmediatelyIfPossible: true);
            Register(collider, handler);

            _current.Write(collider, context);
            _handler.Write(handler, context);
            return;
        }

        // This line is reached only when the new collider is null. After unsubscribing from the
        // old collider, both stores are emptied.
        _current.Clear(context);
        _handler.Clear(context);
    }

    private void HandleEvent(FrooxEngineContext context, object other)
    {
        Other.Write(other as ICollider, context);
        OnEvent.Execute(context);
    }
}

public class OnContactStart : ContactEventNode
{
    protected override void Register(ICollider collider, ContactEvent handler) => collider.ContactStart += handler;
    protected override void Unregister(ICollider collider, ContactEvent handler) => collider.ContactStart -= handler;
}

public class OnContactStay : ContactEventNode
{
    protected override void Register(ICollider collider, ContactEvent handler) => collider.ContactStay += handler;
    protected override void Unregister(ICollider collider, ContactEvent handler) => collider.ContactStay -= handler;
}

public class OnContactEnd : ContactEventNode
{
    protected override void Register(ICollider collider, ContactEvent handler) => collider.ContactEnd += handler;
    protected override void Unregister(ICollider collider, ContactEvent handler) => collider.ContactEnd -= handler;
}
