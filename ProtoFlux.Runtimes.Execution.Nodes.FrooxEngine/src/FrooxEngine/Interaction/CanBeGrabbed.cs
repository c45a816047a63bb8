/*
 * Grabbable query nodes: CanBeGrabbed asks whether a grabber may take the grabbable it locates
 * from a slot. Two abstract bases evaluate one grabbable input and hand it to a subclass's Get,
 * one for unmanaged values and one for references. Each concrete property node reads one member of
 * the grabbable and falls back to false, 0 or null when the input evaluates to null.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction;

[NodeCategory("Interaction/Grabbable")]
[ContinuouslyChanging]
public class CanBeGrabbed : ValueFunctionNode<FrooxEngineContext, bool>
{
    public ObjectArgument<Slot> Slot;
    public ObjectArgument<Grabber> Grabber;

    protected override bool Compute(FrooxEngineContext context)
    {
        var slot = Slot.Evaluate(context);
        var grabber = Grabber.Evaluate(context);
        // If either input is missing, no grab is possible, so false is returned without searching.
        if (slot is null || grabber is null) return false;

        var grabbable = grabber.FindGrabbableInParents(slot);
        // Returns false both when no grabbable is found for the slot and when one is found but
        // refuses this grabber.
        return grabbable is not null && grabbable.CanGrab(grabber);
    }
}

[NodeCategory("Interaction/Grabbable")]
[ContinuouslyChanging]
public abstract class GrabbableValuePropertyNode<T> : ValueFunctionNode<FrooxEngineContext, T> where T : unmanaged
{
    public ObjectArgument<IGrabbable> Grabbable;
    protected abstract T Get(IGrabbable grabbable);
    /// <summary>
    /// Get receives the evaluated grabbable unchecked, so it may be null.
    /// </summary>
    protected override T Compute(FrooxEngineContext context) => Get(Grabbable.Evaluate(context));
}

[NodeCategory("Interaction/Grabbable")]
[ContinuouslyChanging]
public abstract class GrabbableObjectPropertyNode<T> : ObjectFunctionNode<FrooxEngineContext, T>
{
    public ObjectArgument<IGrabbable> Grabbable;
    protected abstract T Get(IGrabbable grabbable);
    protected override T Compute(FrooxEngineContext context) => Get(Grabbable.Evaluate(context));
}

public class IsGrabbableGrabbed : GrabbableValuePropertyNode<bool>
{
    protected override bool Get(IGrabbable grabbable) => grabbable?.IsGrabbed ?? false;
}

public class IsGrabbableScalable : GrabbableValuePropertyNode<bool>
{
    protected override bool Get(IGrabbable grabbable) => grabbable?.Scalable ?? false;
}

public class IsGrabbableReceivable : GrabbableValuePropertyNode<bool>
{
    protected override bool Get(IGrabbable grabbable) => grabbable?.Receivable ?? false;
}

public class GrabbablePriority : GrabbableValuePropertyNode<int>
{
    protected override int Get(IGrabbable grabbable) => grabbable?.GrabPriority ?? 0;
}

public class GrabbableGrabber : GrabbableObjectPropertyNode<Grabber>
{
    protected override Grabber Get(IGrabbable grabbable) => grabbable?.Grabber;
}
