/*
 * Fires the OnGrabbed call when the referenced grabbable raises OnLocalGrabbed, with subscription
 * and scheduling left to GrabbableEvents.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction;

public class OnGrabbableGrabbed : GrabbableEvents
{
    public Call OnGrabbed;

    protected override void Register(IGrabbable grabbable, System.Action<IGrabbable> handler) => grabbable.OnLocalGrabbed += handler;
    protected override void Unregister(IGrabbable grabbable, System.Action<IGrabbable> handler) => grabbable.OnLocalGrabbed -= handler;
    /// <summary>
    /// The grabbable passed in is ignored; only the call runs.
    /// </summary>
    protected override void Handle(IGrabbable grabbable, FrooxEngineContext context) => OnGrabbed.Execute(context);
}
