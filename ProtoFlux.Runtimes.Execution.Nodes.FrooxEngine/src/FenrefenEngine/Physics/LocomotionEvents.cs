/*
 * Base for nodes that follow a PhysicalLocomotion. OnLocomotionChanged compares the given
 * locomotion with the one stored for this context and unregisters from the old one. For a non-null
 * new locomotion, it captures the context path and event dispatcher and passes them to the
 * subclass's Register. Subclasses keep their own per-context state, which Clear discards.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;

[NodeCategory("Physics/Events")]
public abstract class LocomotionEvents : VoidNode<FrooxEngineContext>
{
    public readonly GlobalRef<PhysicalLocomotion> Locomotion;

    private ObjectStore<PhysicalLocomotion> _current;

    protected abstract void Register(PhysicalLocomotion locomotion, NodeContextPath path, ExecutionEventDispatcher<FrooxEngineContext> dispatcher, FrooxEngineContext context);
    protected abstract void Unregister(PhysicalLocomotion locomotion, FrooxEngineContext context);
    protected abstract void Clear(FrooxEngineContext context);

    public override bool CanBeEvaluated => false;

    private void OnLocomotionChanged(PhysicalLocomotion locomotion, FrooxEngineContext context)
    {
        PhysicalLocomotion current = _current.Read(context);
        if (current == locomotion)
            return;

        // unregister from current if any
        if (current is not null)
            Unregister(current, context);

        // register to new locomotion
        if (locomotion is not null)
        {
            var path = context.CaptureContextPath();
            context.GetEventDispatcher(out var dispatcher);

            Register(locomotion, path, dispatcher, context);

            _current.Write(locomotion, context);
            return;
        }

        _current.Clear(context);

        // This runs only when the new locomotion is null, after any Unregister. Subclass state is
        // therefore dropped only once nothing is subscribed.
        Clear(context);
    }
}
