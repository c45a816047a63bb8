/*
 * Subscribes the grip event node to LocalGripBegin, so OnEvent fires when the given grip reports a
 * local grip beginning.
 */
using FrooxEngine;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;

public class OnGripStart : GripEvents
{
    protected override void Register(LocomotionGrip grip, GripEvent handler) => grip.LocalGripBegin += handler;
    protected override void Unregister(LocomotionGrip grip, GripEvent handler) => grip.LocalGripBegin -= handler;
}
