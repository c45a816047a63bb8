/*
 * Graph nodes that report a user's controller state for one side. ComputeOutputs reads the user
 * and side, finds or attaches a proxy of type P on that user, and writes the shared outputs from
 * it. It then passes the same proxy to the subclass's Update for device-specific outputs. A
 * removed user counts as missing, so every output falls back to its default.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Instancing;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using System;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using Renderite.Shared;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Input.Controllers;

[NodeCategory("Devices/Controllers")]
public abstract class ControllerNode<C, P> : VoidNode<FrooxEngineContext>
    where C : class, IStandardController
    where P : ControllerProxy<C>, new()
{
    public ObjectArgument<User> User;
    public ValueArgument<Chirality> Node;
    [ContinuouslyChanging]
    public readonly ValueOutput<bool> IsActive;
    [ContinuouslyChanging]
    public readonly ObjectOutput<Type> Type;
    [ContinuouslyChanging]
    public readonly ValueOutput<float> BatteryLevel;
    [ContinuouslyChanging]
    public readonly ValueOutput<bool> IsBatteryCharging;
    protected abstract void Update(P proxy, FrooxEngineContext context);
    protected override void ComputeOutputs(FrooxEngineContext context)
    {
        var user = User.ReadObject(context);
        var side = Node.ReadValue(context);
        if (user != null && user.IsRemoved)
            user = null;
        // Reuses a proxy already on the user whose Side matches. Only when there is none is a new
        // one attached with Side preset, so repeated evaluations for one side share a single
        // component.
        var controller = user?.GetComponent<P>(c => c.Side.Value == side)
            ?? user?.AttachComponent<P>(setup: c => c.Side.Value = side);
        IsActive.Write(controller?.IsControllerActive.Value ?? false, context);
        Type.Write(controller?.ControllerType.Value, context);
        // -1 marks an unknown level, both when there is no proxy and when its battery field has no
        // target.
        BatteryLevel.Write(controller?.BatteryLevel.Target?.Value ?? -1, context);
        IsBatteryCharging.Write(controller?.BatteryCharging.Target?.Value ?? false, context);
        // Update runs even when controller is null, so overrides must handle a null proxy.
        Update(controller, context);
    }
}

public class StandardController : ControllerNode<IStandardController, StandardControllerProxy>
{
    [ContinuouslyChanging] public readonly ValueOutput<bool> Primary;
    [ContinuouslyChanging] public readonly ValueOutput<bool> Secondary;
    [ContinuouslyChanging] public readonly ValueOutput<bool> Grab;
    [ContinuouslyChanging] public readonly ValueOutput<bool> Menu;
    [ContinuouslyChanging] public readonly ValueOutput<float> Strength;
    [ContinuouslyChanging] public readonly ValueOutput<Elements.Core.float2> Axis;
    /// <summary>
    /// Each output has a fallback of false, 0 or a zero axis for when the proxy is missing or a
    /// field has no target.
    /// </summary>
    protected override void Update(StandardControllerProxy proxy, FrooxEngineContext context)
    {
        Primary.Write(proxy?.Primary.Target?.Value ?? false, context);
        Secondary.Write(proxy?.Secondary.Target?.Value ?? false, context);
        Grab.Write(proxy?.Grab.Target?.Value ?? false, context);
        Menu.Write(proxy?.Menu.Target?.Value ?? false, context);
        Strength.Write(proxy?.Strength.Target?.Value ?? 0f, context);
        Axis.Write(proxy?.Axis.Target?.Value ?? Elements.Core.float2.Zero, context);
    }
}
