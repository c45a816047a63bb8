// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FrooxEngine;

/// <summary>
/// Keyboard keys.
/// </summary>
public enum Key
{
    None,
    Backspace,
    Tab,
    Return,
    Escape,
    Space,
    Delete,
    UpArrow,
    DownArrow,
    LeftArrow,
    RightArrow,
    Insert,
    Home,
    End,
    PageUp,
    PageDown,
    LeftShift,
    RightShift,
    LeftControl,
    RightControl,
    LeftAlt,
    RightAlt,
    Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
    A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
}

/// <summary>
/// The local machine's input as a host reports it: keys, mouse, typed text, display, controllers
/// and headset. Pressed and released states last until the end of the next world update.
/// </summary>
public class InputInterface
{
    private readonly HashSet<Key> held = new();
    private readonly HashSet<Key> pressed = new();
    private readonly HashSet<Key> released = new();
    private readonly List<IStandardController> controllers = new();
    private readonly List<(object group, Component? container)> inputGroups = new();

    internal InputInterface(World world)
    {
        World = world;
    }

    public World World { get; }

    // Keyboard

    /// <summary>
    /// Reports a key going down or up.
    /// </summary>
    public void SetKey(Key key, bool down)
    {
        if (down && held.Add(key))
            pressed.Add(key);
        else if (!down && held.Remove(key))
            released.Add(key);
    }

    public bool GetKey(Key key) => held.Contains(key);

    public bool GetKeyDown(Key key) => pressed.Contains(key);

    public bool GetKeyUp(Key key) => released.Contains(key);

    /// <summary>
    /// The text typed since the last update.
    /// </summary>
    public string TypeDelta { get; set; } = "";

    // Mouse and display

    /// <summary>
    /// The mouse, or null when the machine has none.
    /// </summary>
    public Mouse? Mouse { get; set; } = new();

    public int2 PrimaryResolution { get; set; } = new(1920, 1080);

    public int2 WindowResolution { get; set; } = new(1920, 1080);

    public float WindowAspectRatio => WindowResolution.y == 0 ? 0f : (float)WindowResolution.x / WindowResolution.y;

    // Devices

    public Headset Headset { get; } = new();

    public IReadOnlyList<IStandardController> Controllers => controllers;

    public void AddController(IStandardController controller) => controllers.Add(controller);

    public void RemoveController(IStandardController controller) => controllers.Remove(controller);

    /// <summary>
    /// The controller on the given side, if any.
    /// </summary>
    public IStandardController? GetControllerNode(Chirality side) => controllers.Find(c => c.Side == side);

    public C? GetController<C>(Chirality side) where C : class, IStandardController =>
        controllers.Find(c => c is C && c.Side == side) as C;

    // Input groups

    /// <summary>
    /// Registers a group of actions the input system fills, for as long as the container lives.
    /// </summary>
    public void RegisterInputGroup(object group, Component? container) => inputGroups.Add((group, container));

    /// <summary>
    /// Unregisters the group and clears the caller's reference.
    /// </summary>
    public void UnregisterInputGroup<T>(ref T? group) where T : class
    {
        var target = group;
        inputGroups.RemoveAll(g => ReferenceEquals(g.group, target));
        group = null;
    }

    /// <summary>
    /// The registered groups of a type, for a host to fill.
    /// </summary>
    public IEnumerable<T> GetInputGroups<T>() where T : class
    {
        foreach (var (group, container) in inputGroups)
            if (group is T match && container?.IsRemoved != true)
                yield return match;
    }

    internal void EndUpdate()
    {
        pressed.Clear();
        released.Clear();
        TypeDelta = "";
        Mouse?.EndUpdate();
    }
}

/// <summary>
/// A button: held, and whether it went down or up in the current update.
/// </summary>
public class Digital
{
    public bool Held { get; private set; }
    public bool Pressed { get; private set; }
    public bool Released { get; private set; }

    /// <summary>
    /// Reports the button's state.
    /// </summary>
    public void UpdateState(bool held)
    {
        if (held && !Held)
            Pressed = true;
        else if (!held && Held)
            Released = true;
        Held = held;
    }

    internal void EndUpdate()
    {
        Pressed = false;
        Released = false;
    }
}

/// <summary>
/// The mouse: buttons, scroll wheel and positions, set by a host.
/// </summary>
public class Mouse
{
    public Digital LeftButton { get; } = new();
    public Digital RightButton { get; } = new();
    public Digital MiddleButton { get; } = new();

    /// <summary>
    /// Scroll since the last update; cleared after each update.
    /// </summary>
    public Sync<float2> ScrollWheelDelta { get; } = new();

    /// <summary>
    /// Position in the window, in pixels.
    /// </summary>
    public Sync<float2> WindowPosition { get; } = new();

    /// <summary>
    /// Position in the window, from 0 to 1 on each axis.
    /// </summary>
    public float2 NormalizedWindowPosition { get; set; }

    /// <summary>
    /// Position on the desktop, in pixels.
    /// </summary>
    public Sync<float2> DesktopPosition { get; } = new();

    /// <summary>
    /// Movement since the last update; cleared after each update.
    /// </summary>
    public Sync<float2> DirectDelta { get; } = new();

    internal void EndUpdate()
    {
        LeftButton.EndUpdate();
        RightButton.EndUpdate();
        MiddleButton.EndUpdate();
        ScrollWheelDelta.Value = default;
        DirectDelta.Value = default;
    }
}

/// <summary>
/// The headset's state.
/// </summary>
public class Headset
{
    public Sync<bool> IsActive { get; } = new();
    public Sync<float> BatteryLevel { get; } = new(-1f);
    public Sync<bool> BatteryCharging { get; } = new();
}

/// <summary>
/// Something that vibrates for a while.
/// </summary>
public interface IVibrationDevice
{
    /// <summary>Seconds of a short, light pulse.</summary>
    float ShortInterval { get; }
    /// <summary>Seconds of a long, strong pulse.</summary>
    float LongInterval { get; }
    void Vibrate(float duration);
}

/// <summary>
/// A hand controller with the buttons every controller has.
/// </summary>
public interface IStandardController
{
    Chirality Side { get; }
    Sync<bool> IsActive { get; }
    Sync<float> BatteryLevel { get; }
    Sync<bool> BatteryCharging { get; }
    Sync<bool> Primary { get; }
    Sync<bool> Secondary { get; }
    Sync<bool> Grab { get; }
    Sync<bool> Menu { get; }
    Sync<float> Strength { get; }
    Sync<float2> Axis { get; }
}

/// <summary>
/// A hand controller a host adds to <see cref="InputInterface.AddController"/> and drives by setting
/// its fields; it records the vibrations it is asked for.
/// </summary>
public class GenericController : IStandardController, IVibrationDevice
{
    public GenericController(Chirality side)
    {
        Side = side;
    }

    public Chirality Side { get; }
    public Sync<bool> IsActive { get; } = new(true);
    public Sync<float> BatteryLevel { get; } = new(1f);
    public Sync<bool> BatteryCharging { get; } = new();
    public Sync<bool> Primary { get; } = new();
    public Sync<bool> Secondary { get; } = new();
    public Sync<bool> Grab { get; } = new();
    public Sync<bool> Menu { get; } = new();
    public Sync<float> Strength { get; } = new();
    public Sync<float2> Axis { get; } = new();

    public float ShortInterval { get; set; } = 0.05f;
    public float LongInterval { get; set; } = 0.5f;

    /// <summary>
    /// The durations of the vibrations asked for, oldest first.
    /// </summary>
    public List<float> Vibrations { get; } = new();

    public void Vibrate(float duration) => Vibrations.Add(duration);
}

/// <summary>
/// A controller with face buttons, a stick, a touchpad and a force-sensing grip.
/// </summary>
public class IndexController : GenericController
{
    public IndexController(Chirality side) : base(side)
    {
    }

    public Sync<bool> ButtonA { get; } = new();
    public Sync<bool> ButtonB { get; } = new();
    public Sync<bool> ButtonA_Touch { get; } = new();
    public Sync<bool> ButtonB_Touch { get; } = new();
    public Sync<float> Grip { get; } = new();
    public Sync<bool> GripTouch { get; } = new();
    public Sync<bool> GripClick { get; } = new();
    public Sync<float2> Joystick { get; } = new();
    public Sync<bool> JoystickTouch { get; } = new();
    public Sync<bool> JoystickClick { get; } = new();
    public Sync<float> Trigger { get; } = new();
    public Sync<bool> TriggerTouch { get; } = new();
    public Sync<bool> TriggerClick { get; } = new();
    public Sync<float2> Touchpad { get; } = new();
    public Sync<bool> TouchpadTouch { get; } = new();
    public Sync<bool> TouchpadPress { get; } = new();
    public Sync<float> TouchpadForce { get; } = new();
}

/// <summary>
/// A controller with two face buttons, a stick, a thumb rest and a start button.
/// </summary>
public class TouchController : GenericController
{
    public TouchController(Chirality side) : base(side)
    {
    }

    public Sync<TouchControllerModel> Model { get; } = new();
    public Sync<bool> Start { get; } = new();
    public Sync<bool> ButtonYB { get; } = new();
    public Sync<bool> ButtonXA { get; } = new();
    public Sync<bool> ButtonYB_Touch { get; } = new();
    public Sync<bool> ButtonXA_Touch { get; } = new();
    public Sync<bool> ThumbRestTouch { get; } = new();
    public Sync<float> Grip { get; } = new();
    public Sync<bool> GripClick { get; } = new();
    public Sync<float2> Joystick { get; } = new();
    public Sync<bool> JoystickTouch { get; } = new();
    public Sync<bool> JoystickClick { get; } = new();
    public Sync<float> Trigger { get; } = new();
    public Sync<bool> TriggerTouch { get; } = new();
    public Sync<bool> TriggerClick { get; } = new();
}

/// <summary>
/// A component that vibrates the device it stands for; <see cref="HapticHelper"/> finds these in a hierarchy.
/// </summary>
public class HapticPoint : Component, IVibrationDevice
{
    public float ShortInterval { get; set; } = 0.05f;
    public float LongInterval { get; set; } = 0.5f;

    /// <summary>
    /// The durations of the vibrations asked for, oldest first.
    /// </summary>
    public List<float> Vibrations { get; } = new();

    public void Vibrate(float duration) => Vibrations.Add(duration);
}

public static class HapticHelper
{
    /// <summary>
    /// Vibrates every enabled vibration device in the hierarchy, between its short and long pulse
    /// by <paramref name="intensity"/>; false when there is none.
    /// </summary>
    public static bool TryVibrateRelative(Slot hierarchy, float intensity)
    {
        var devices = new List<IVibrationDevice>();
        hierarchy.GetComponentsInChildren(devices, excludeDisabled: true);
        foreach (var device in devices)
            device.Vibrate(MathX.LerpUnclamped(device.ShortInterval, device.LongInterval, intensity));
        return devices.Count > 0;
    }
}

/// <summary>
/// An input action's value, and whether the input system gave it one.
/// </summary>
public class InputAction<T> where T : unmanaged
{
    private T value;

    public bool HasValue { get; private set; }

    public T Value
    {
        get => value;
        set
        {
            this.value = value;
            HasValue = true;
        }
    }

    public void Clear()
    {
        value = default;
        HasValue = false;
    }

    public static implicit operator T(InputAction<T> action) => action.value;
}

/// <summary>
/// The actions a user anchored to an avatar anchor steers it with; registered while the user is
/// anchored, filled by the host.
/// </summary>
public class AnchorLocomotionInputs
{
    public InputAction<bool> PrimaryAction { get; } = new();
    public InputAction<bool> SecondaryAction { get; } = new();
    public InputAction<float2> PrimaryAxis { get; } = new();
    public InputAction<float2> SecondaryAxis { get; } = new();
}
