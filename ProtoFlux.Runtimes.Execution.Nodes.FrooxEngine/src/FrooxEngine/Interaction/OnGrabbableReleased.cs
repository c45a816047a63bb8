/*
 * Fires the OnReleased call when the referenced grabbable raises OnLocalReleased, relying on
 * GrabbableEvents for subscription and for scheduling the call.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction;

public class OnGrabbableReleased : GrabbableEvents
{
    public Call OnReleased;

    protected override void Register(IGrabbable grabbable, System.Action<IGrabbable> handler) => grabbable.OnLocalReleased += handler;
    protected override void Unregister(IGrabbable grabbable, System.Action<IGrabbable> handler) => grabbable.OnLocalReleased -= handler;
    /// <summary>
    /// Which grabbable was released is not passed on; only the call runs.
    /// </summary>
    protected override void Handle(IGrabbable grabbable, FrooxEngineContext context) => OnReleased.Execute(context);
}
