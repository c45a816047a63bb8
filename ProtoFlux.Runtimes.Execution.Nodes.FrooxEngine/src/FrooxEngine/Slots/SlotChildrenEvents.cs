/*
 * Watches a slot for children being added or removed and fires OnChildAdded or OnChildRemoved,
 * writing the affected slot to Child. OnInstanceChanged moves the subscription from the previous
 * slot to the new target. It keeps the slot and both handler delegates in per-context stores so
 * they can be unsubscribed later. The handlers schedule ChildAdded or ChildRemoved on the event
 * dispatcher. Those methods decide whether this user should react, then run the flow while the
 * context path is marked as firing, so child changes made by that flow are not reported back to
 * the same context.
 */
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using System.Collections.Generic;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[NodeCategory("Slots")]
public class SlotChildrenEvents : VoidNode<FrooxEngineContext>
{
    public readonly GlobalRef<Slot> Instance;

    public ObjectInput<User> OnUser;

    public Call OnChildAdded;

    public Call OnChildRemoved;

    public readonly ObjectOutput<Slot> Child;

    /// <summary>
    /// Slot currently subscribed in this context. It is compared on each instance change so the
    /// same target is not subscribed twice.
    /// </summary>
    private ObjectStore<Slot> _currentSlot;

    /// <summary>
    /// The exact delegate instances added to the slot's events are stored so -= can remove them; a
    /// newly built delegate with a fresh closure would not match.
    /// </summary>
    private ObjectStore<SlotChildEvent> _currentOnAdded;

    private ObjectStore<SlotChildEvent> _currentOnRemoved;

    /// <summary>
    /// Context paths whose OnChildAdded or OnChildRemoved flow is running right now. The set is
    /// shared by all contexts of this node, and every read or write happens under a lock on it.
    /// </summary>
    private HashSet<NodeContextPath> _currentlyFiring = new HashSet<NodeContextPath>();

    public override bool CanBeEvaluated => false;

    private void OnInstanceChanged(Slot target, FrooxEngineContext context)
    {
        Slot slot = _currentSlot.Read(context);
        // When the target is unchanged, the existing subscription is kept; resubscribing would
        // double the handlers.
        if (target == slot)
        {
            return;
        }

        // The previous slot is unsubscribed using the stored delegates before any new subscription
        // is made.
        if (slot != null)
        {
            slot.ChildAdded -= _currentOnAdded.Read(context);
            slot.ChildRemoved -= _currentOnRemoved.Read(context);
        }

        if (target != null)
        {
            // The path and dispatcher are captured now, so events raised later can be routed back
            // to this context.
            NodeContextPath contextPath = context.CaptureContextPath();
            context.GetEventDispatcher(out var dispatcher);
            SlotChildEvent child_added = delegate(Slot slot, Slot child)
            {
                // Ignores events caused while this context's own flow is firing. Otherwise a flow
                // that adds or removes children would re-trigger itself.
                lock (_currentlyFiring)
                {
                    if (_currentlyFiring.Contains(contextPath))
                    {
                        return;
                    }
                }
                // Read when the event occurs, before scheduling, so ShouldUserHandleEvent sees the
                // world state at the time of the change, not when the dispatcher runs.
                bool _canMakeSynchronousChanges = slot.World.CanMakeSynchronousChanges;
                dispatcher.ScheduleEvent(
                    contextPath,
                    c => ChildAdded(child, c, _canMakeSynchronousChanges),
                    true
                );
            };
            SlotChildEvent child_removed = delegate(Slot slot, Slot child)
            {
                lock (_currentlyFiring)
                {
                    if (_currentlyFiring.Contains(contextPath))
                    {
                        return;
                    }
                }
                // Same capture as for additions, so removals are filtered by the state at removal
                // time.
                bool _canMakeSynchronousChanges = slot.World.CanMakeSynchronousChanges;
                dispatcher.ScheduleEvent(
                    contextPath,
                    c => ChildRemoved(child, c, _canMakeSynchronousChanges),
                    true
                );
            };
            target.ChildAdded += child_added;
            target.ChildRemoved += child_removed;
            _currentSlot.Write(target, context);
            _currentOnAdded.Write(child_added, context);
            _currentOnRemoved.Write(child_removed, context);
        }
        else
        {
            // With no target, all three stores are cleared, so a later target compares against
            // null and subscribes fresh.
            _currentSlot.Clear(context);
            _currentOnAdded.Clear(context);
            _currentOnRemoved.Clear(context);
        }
    }

    private void ChildAdded(Slot child, FrooxEngineContext context, bool canMakeSynchronousChanges)
    {
        if (!ShouldUserHandleEvent(context, canMakeSynchronousChanges))
        {
            return;
        }
        // The same path the handlers check is marked below, so child changes made by the triggered
        // flow are skipped by them.
        NodeContextPath contextPath = context.CaptureContextPath();
        try
        {
            lock (_currentlyFiring)
            {
                _currentlyFiring.Add(contextPath);
            }
            Child.Write(child, context);
            OnChildAdded.Execute(context);
        }
        finally
        {
            // The finally block unmarks the path even if the flow throws; otherwise this context
            // would ignore all later child events.
            lock (_currentlyFiring)
            {
                _currentlyFiring.Remove(contextPath);
            }
        }
    }

    private void ChildRemoved(Slot child, FrooxEngineContext context, bool canMakeSynchronousChanges)
    {
        if (!ShouldUserHandleEvent(context, canMakeSynchronousChanges))
        {
            return;
        }
        // Mirrors ChildAdded: the path stays marked only while OnChildRemoved executes.
        NodeContextPath contextPath = context.CaptureContextPath();
        try
        {
            lock (_currentlyFiring)
            {
                _currentlyFiring.Add(contextPath);
            }
            Child.Write(child, context);
            OnChildRemoved.Execute(context);
        }
        finally
        {
            lock (_currentlyFiring)
            {
                _currentlyFiring.Remove(contextPath);
            }
        }
    }

    /// <summary>
    /// When a user is given, only that user's local client runs the flow. Without one, the event
    /// runs only if the world allowed synchronous changes when it occurred. For example, false
    /// leaves both calls unfired.
    /// </summary>
    private bool ShouldUserHandleEvent(FrooxEngineContext context, bool canMakeSynchronousChanges)
    {
        User user = OnUser.Evaluate(context);
        if (user == null)
        {
            return canMakeSynchronousChanges;
        }
        return user.IsLocalUser;
    }
}
