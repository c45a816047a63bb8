// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System;
using Elements.Core;
using Renderite.Shared;

namespace FrooxEngine.ProtoFlux;

/// <summary>
/// A user's controller on one side, as nodes read it. Attached to the local user it is bound to the
/// controller of its side in the world's input when attached (or by <see cref="Bind"/>); the fields
/// then follow the controller. For other users the fields stay as a host sets them.
/// </summary>
public abstract class ControllerProxy<C> : UserComponent where C : class, IStandardController
{
    public readonly Sync<Chirality> Side = new();
    public Sync<bool> IsControllerActive { get; private set; } = new();
    public readonly Sync<Type?> ControllerType = new();
    public readonly SyncRef<IValue<float>> BatteryLevel = new();
    public readonly SyncRef<IValue<bool>> BatteryCharging = new();

    protected internal override void OnAttach()
    {
        if (User.IsLocalUser && World.InputInterface.GetController<C>(Side.Value) is { } controller)
            Bind(controller);
    }

    /// <summary>
    /// Makes the fields follow the controller.
    /// </summary>
    public virtual void Bind(C controller)
    {
        IsControllerActive = controller.IsActive;
        ControllerType.Value = controller.GetType();
        BatteryLevel.Target = controller.BatteryLevel;
        BatteryCharging.Target = controller.BatteryCharging;
    }
}

public class StandardControllerProxy : ControllerProxy<IStandardController>
{
    public readonly SyncRef<IValue<bool>> Primary = new();
    public readonly SyncRef<IValue<bool>> Secondary = new();
    public readonly SyncRef<IValue<bool>> Grab = new();
    public readonly SyncRef<IValue<bool>> Menu = new();
    public readonly SyncRef<IValue<float>> Strength = new();
    public readonly SyncRef<IValue<float2>> Axis = new();

    public override void Bind(IStandardController controller)
    {
        base.Bind(controller);
        Primary.Target = controller.Primary;
        Secondary.Target = controller.Secondary;
        Grab.Target = controller.Grab;
        Menu.Target = controller.Menu;
        Strength.Target = controller.Strength;
        Axis.Target = controller.Axis;
    }
}

public class IndexControllerProxy : ControllerProxy<IndexController>
{
    public readonly SyncRef<IValue<bool>> ButtonA = new();
    public readonly SyncRef<IValue<bool>> ButtonB = new();
    public readonly SyncRef<IValue<bool>> ButtonA_Touch = new();
    public readonly SyncRef<IValue<bool>> ButtonB_Touch = new();
    public readonly SyncRef<IValue<float>> Grip = new();
    public readonly SyncRef<IValue<bool>> GripTouch = new();
    public readonly SyncRef<IValue<bool>> GripClick = new();
    public readonly SyncRef<IValue<float2>> Joystick = new();
    public readonly SyncRef<IValue<bool>> JoystickTouch = new();
    public readonly SyncRef<IValue<bool>> JoystickClick = new();
    public readonly SyncRef<IValue<float>> Trigger = new();
    public readonly SyncRef<IValue<bool>> TriggerTouch = new();
    public readonly SyncRef<IValue<bool>> TriggerClick = new();
    public readonly SyncRef<IValue<float2>> Touchpad = new();
    public readonly SyncRef<IValue<bool>> TouchpadTouch = new();
    public readonly SyncRef<IValue<bool>> TouchpadPress = new();
    public readonly SyncRef<IValue<float>> TouchpadForce = new();

    public override void Bind(IndexController controller)
    {
        base.Bind(controller);
        ButtonA.Target = controller.ButtonA;
        ButtonB.Target = controller.ButtonB;
        ButtonA_Touch.Target = controller.ButtonA_Touch;
        ButtonB_Touch.Target = controller.ButtonB_Touch;
        Grip.Target = controller.Grip;
        GripTouch.Target = controller.GripTouch;
        GripClick.Target = controller.GripClick;
        Joystick.Target = controller.Joystick;
        JoystickTouch.Target = controller.JoystickTouch;
        JoystickClick.Target = controller.JoystickClick;
        Trigger.Target = controller.Trigger;
        TriggerTouch.Target = controller.TriggerTouch;
        TriggerClick.Target = controller.TriggerClick;
        Touchpad.Target = controller.Touchpad;
        TouchpadTouch.Target = controller.TouchpadTouch;
        TouchpadPress.Target = controller.TouchpadPress;
        TouchpadForce.Target = controller.TouchpadForce;
    }
}

public class TouchControllerProxy : ControllerProxy<TouchController>
{
    public Sync<TouchControllerModel> Model { get; private set; } = new();
    public readonly SyncRef<IValue<bool>> Start = new();
    public readonly SyncRef<IValue<bool>> ButtonYB = new();
    public readonly SyncRef<IValue<bool>> ButtonXA = new();
    public readonly SyncRef<IValue<bool>> ButtonYB_Touch = new();
    public readonly SyncRef<IValue<bool>> ButtonXA_Touch = new();
    public readonly SyncRef<IValue<bool>> ThumbRestTouch = new();
    public readonly SyncRef<IValue<float>> Grip = new();
    public readonly SyncRef<IValue<bool>> GripClick = new();
    public readonly SyncRef<IValue<float2>> Joystick = new();
    public readonly SyncRef<IValue<bool>> JoystickTouch = new();
    public readonly SyncRef<IValue<bool>> JoystickClick = new();
    public readonly SyncRef<IValue<float>> Trigger = new();
    public readonly SyncRef<IValue<bool>> TriggerTouch = new();
    public readonly SyncRef<IValue<bool>> TriggerClick = new();

    public override void Bind(TouchController controller)
    {
        base.Bind(controller);
        Model = controller.Model;
        Start.Target = controller.Start;
        ButtonYB.Target = controller.ButtonYB;
        ButtonXA.Target = controller.ButtonXA;
        ButtonYB_Touch.Target = controller.ButtonYB_Touch;
        ButtonXA_Touch.Target = controller.ButtonXA_Touch;
        ThumbRestTouch.Target = controller.ThumbRestTouch;
        Grip.Target = controller.Grip;
        GripClick.Target = controller.GripClick;
        Joystick.Target = controller.Joystick;
        JoystickTouch.Target = controller.JoystickTouch;
        JoystickClick.Target = controller.JoystickClick;
        Trigger.Target = controller.Trigger;
        TriggerTouch.Target = controller.TriggerTouch;
        TriggerClick.Target = controller.TriggerClick;
    }
}

/// <summary>
/// A user's headset, as nodes read it; bound to the world's headset when attached to the local user.
/// </summary>
public class HeadsetProxy : UserComponent
{
    public Sync<bool> IsHeadsetActive { get; private set; } = new();
    public readonly SyncRef<IValue<float>> BatteryLevel = new();
    public readonly SyncRef<IValue<bool>> BatteryCharging = new();

    protected internal override void OnAttach()
    {
        if (!User.IsLocalUser)
            return;
        var headset = World.InputInterface.Headset;
        IsHeadsetActive = headset.IsActive;
        BatteryLevel.Target = headset.BatteryLevel;
        BatteryCharging.Target = headset.BatteryCharging;
    }
}
