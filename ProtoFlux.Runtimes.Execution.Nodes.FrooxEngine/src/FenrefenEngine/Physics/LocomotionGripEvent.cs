/*
 * Turns the hand-grip begin and end events of a PhysicalLocomotion into ProtoFlux flow. The
 * base-class Register builds one HandGripHandler, subscribes it through the subclass overload and
 * stores it, so Unregister can remove that same delegate. Clear then forgets the stored handler.
 * When a grip fires, the handler schedules Handle, which writes the gripped slot, point and hand
 * before executing OnEvent.
 */
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using Renderite.Shared;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;

public abstract class LocomotionGripEvent : LocomotionEvents
{
    // event outputs
    public Call OnEvent;

    public readonly ObjectOutput<Slot> GrippedSlot;
    public readonly ValueOutput<float3> GrippedPoint;
    public readonly ValueOutput<Chirality> GrippingHand;

    /// <summary>
    /// This is the per-context delegate registered on the current locomotion. It must be the same
    /// instance when unsubscribing, because -= removes only a matching delegate.
    /// </summary>
    ObjectStore<PhysicalLocomotion.HandGripHandler> _handler;

    protected abstract void Register(PhysicalLocomotion locomotion, PhysicalLocomotion.HandGripHandler handler);
    protected abstract void Unregister(PhysicalLocomotion locomotion, PhysicalLocomotion.HandGripHandler handler);

    protected override void Register(PhysicalLocomotion locomotion, NodeContextPath path, ExecutionEventDispatcher<FrooxEngineContext> dispatcher, FrooxEngineContext context)
    {
        var handler = new PhysicalLocomotion.HandGripHandler((slot, point, hand) =>
        {
            // Each event gets its own closure over slot, point and hand. The outputs therefore
            // carry that event's values even if the dispatcher runs the callback later.
            dispatcher.ScheduleEvent(path, context => Handle(slot, in point, hand, context), runImmediatelyIfPossible: true);
        });

        Register(locomotion, handler);

        _handler.Write(handler, context);
    }

    protected override void Unregister(PhysicalLocomotion locomotion, FrooxEngineContext context)
    {
        Unregister(locomotion, _handler.Read(context));
    }

    protected override void Clear(FrooxEngineContext context)
    {
        _handler.Clear(context);
    }

    /// <summary>
    /// The outputs are written before OnEvent executes, so the nodes it drives read this event's
    /// values.
    /// </summary>
    private void Handle(Slot slot, in float3 point, Chirality hand, FrooxEngineContext context)
    {
        GrippedSlot.Write(slot, context);
        GrippedPoint.Write(point, context);
        GrippingHand.Write(hand, context);

        OnEvent.Execute(context);
    }
}

public class OnLocomotionGripBegin : LocomotionGripEvent
{
    protected override void Register(PhysicalLocomotion locomotion, PhysicalLocomotion.HandGripHandler handler)
    {
        locomotion.LocalGripBegin += handler;
    }

    protected override void Unregister(PhysicalLocomotion locomotion, PhysicalLocomotion.HandGripHandler handler)
    {
        locomotion.LocalGripBegin -= handler;
    }
}
public class OnLocomotionGripEnd : LocomotionGripEvent
{
    protected override void Register(PhysicalLocomotion locomotion, PhysicalLocomotion.HandGripHandler handler)
    {
        locomotion.LocalGripEnd += handler;
    }

    protected override void Unregister(PhysicalLocomotion locomotion, PhysicalLocomotion.HandGripHandler handler)
    {
        locomotion.LocalGripEnd -= handler;
    }
}
