/*
 * Two flow nodes trigger vibration. One vibrates the haptic targets found under a slot hierarchy,
 * and the other vibrates the local input interface's controller for a side. Each returns true only
 * when a vibration was requested, otherwise false.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Instancing;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using Renderite.Shared;
using FrooxEngine;
using FrooxEngine.ProtoFlux;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Input.Haptics;

[NodeCategory("Devices/Haptics")]
public class TriggerHapticsInHierarchy : ActionBreakableFlowNode<FrooxEngineContext>, IMappableNode
{
    public ObjectInput<Slot> TargetHierarchy;
    [DefaultValue(0.5f)]
    public ValueInput<float> RelativeIntensity;

    protected override bool Do(FrooxEngineContext context)
    {
        // With no target connected, this falls back to the slot containing this node. A null or
        // removed slot ends the action with false.
        var hapticSlot = TargetHierarchy.Evaluate(context) ?? context.GetRootSlotContainer(this);
        if (hapticSlot == null || hapticSlot.IsRemoved)
            return false;

        if (HapticHelper.TryVibrateRelative(hapticSlot, RelativeIntensity.Evaluate(context, 0.5f)))
            return true;

        return false;
    }
}

[NodeCategory("Devices/Haptics")]
public class TriggerHapticsOnController : ActionBreakableFlowNode<FrooxEngineContext>
{
    public ValueInput<Chirality> Side;
    [DefaultValue(0.5f)]
    public ValueInput<float> RelativeIntensity;

    /// <summary>
    /// Default passed when Side is not connected, cast from -1.
    /// </summary>
    public static Chirality SideDefault => (Chirality)(-1);

    protected override bool Do(FrooxEngineContext context)
    {
        if (context.World.InputInterface.GetControllerNode(Side.Evaluate(context, SideDefault)) is not IVibrationDevice controllerVibration)
            return false;

        // An intensity of 0 gives ShortInterval and 1 gives LongInterval, so 0.5 lands midway.
        // Because the lerp is unclamped, values outside 0 to 1 extrapolate past either end.
        controllerVibration.Vibrate(MathX.LerpUnclamped(controllerVibration.ShortInterval, controllerVibration.LongInterval, RelativeIntensity.Evaluate(context, 0.5f)));
        return true;
    }
}
