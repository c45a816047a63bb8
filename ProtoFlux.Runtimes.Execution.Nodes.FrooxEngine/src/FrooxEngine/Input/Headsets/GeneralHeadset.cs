/*
 * Reports a user's headset state through a HeadsetProxy, reusing the one already on the user or
 * attaching one if none exists. A missing or removed user leaves the proxy null. In that case
 * IsActive and IsBatteryCharging write false and BatteryLevel writes -1.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Instancing;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using FrooxEngine;
using FrooxEngine.ProtoFlux;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Input.Headsets;

[NodeCategory("Devices")]
public class GeneralHeadset : VoidNode<FrooxEngineContext>
{
    public ObjectArgument<User> User;
    [ContinuouslyChanging]
    public readonly ValueOutput<bool> IsActive;
    [ContinuouslyChanging]
    public readonly ValueOutput<float> BatteryLevel;
    [ContinuouslyChanging]
    public readonly ValueOutput<bool> IsBatteryCharging;
    protected override void ComputeOutputs(FrooxEngineContext context)
    {
        var user = User.ReadObject(context);
        if (user != null && user.IsRemoved)
            user = null;
        var headsetProxy = user?.GetComponent<HeadsetProxy>()
            ?? user?.AttachComponent<HeadsetProxy>();
        IsActive.Write(headsetProxy != null ? headsetProxy.IsHeadsetActive.Value : false, context);
        // -1 marks an unknown level, also when the proxy's battery field has no target.
        BatteryLevel.Write(headsetProxy?.BatteryLevel.Target?.Value ?? -1, context);
        IsBatteryCharging.Write(headsetProxy?.BatteryCharging.Target?.Value ?? false, context);
    }
}
