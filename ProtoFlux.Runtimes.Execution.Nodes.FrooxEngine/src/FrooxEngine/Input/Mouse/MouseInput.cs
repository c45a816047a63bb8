/*
 * Mouse nodes share a base whose Compute passes the world's input interface to each subclass's
 * GetState. Each subclass picks one button state, scroll value or position from input.Mouse. Each
 * also supplies a fallback for when no mouse is present: false for buttons, zero for deltas and
 * (-1, -1) for positions.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Instancing;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Input.Mouse;

[NodeCategory("Devices/Mouse")]
[ContinuouslyChanging]
public abstract class MouseNode<T> : ValueFunctionNode<FrooxEngineContext, T> where T : unmanaged
{
    protected abstract T GetState(InputInterface input);
    protected override T Compute(FrooxEngineContext context) => GetState(context.World.InputInterface);
}

/// <summary>
/// The second null-conditional also covers a missing button object, not only a missing mouse.
/// </summary>
public class LeftMousePressed : MouseNode<bool> { protected override bool GetState(InputInterface input) => input.Mouse?.LeftButton?.Pressed ?? false; }
public class LeftMouseHeld     : MouseNode<bool> { protected override bool GetState(InputInterface input) => input.Mouse?.LeftButton?.Held ?? false; }
public class LeftMouseReleased : MouseNode<bool> { protected override bool GetState(InputInterface input) => input.Mouse?.LeftButton?.Released ?? false; }
public class RightMousePressed : MouseNode<bool> { protected override bool GetState(InputInterface input) => input.Mouse?.RightButton?.Pressed ?? false; }
public class RightMouseHeld     : MouseNode<bool> { protected override bool GetState(InputInterface input) => input.Mouse?.RightButton?.Held ?? false; }
public class RightMouseReleased : MouseNode<bool> { protected override bool GetState(InputInterface input) => input.Mouse?.RightButton?.Released ?? false; }
public class MiddleMousePressed : MouseNode<bool> { protected override bool GetState(InputInterface input) => input.Mouse?.MiddleButton?.Pressed ?? false; }
public class MiddleMouseHeld     : MouseNode<bool> { protected override bool GetState(InputInterface input) => input.Mouse?.MiddleButton?.Held ?? false; }
public class MiddleMouseReleased : MouseNode<bool> { protected override bool GetState(InputInterface input) => input.Mouse?.MiddleButton?.Released ?? false; }
/// <summary>
/// Takes only the y component of the scroll delta, while MouseScrollDelta2D returns both
/// components.
/// </summary>
public class MouseScrollDelta : MouseNode<float> { protected override float GetState(InputInterface input) => input.Mouse?.ScrollWheelDelta.Value.y ?? 0; }
public class MouseScrollDelta2D : MouseNode<float2> { protected override float2 GetState(InputInterface input) => input.Mouse?.ScrollWheelDelta.Value ?? float2.Zero; }
/// <summary>
/// Position nodes fall back to (-1, -1) rather than zero, so a missing mouse can be told apart from
/// the origin.
/// </summary>
public class MousePosition : MouseNode<float2> { protected override float2 GetState(InputInterface input) => input.Mouse?.WindowPosition.Value ?? new float2(-1,-1); }
/// <summary>
/// NormalizedWindowPosition is read directly, without the .Value used by the other position fields.
/// </summary>
public class NormalizedMousePosition : MouseNode<float2> { protected override float2 GetState(InputInterface input) => input.Mouse?.NormalizedWindowPosition ?? new float2(-1,-1); }
public class DesktopMousePosition : MouseNode<float2> { protected override float2 GetState(InputInterface input) => input.Mouse?.DesktopPosition.Value ?? new float2(-1,-1); }
/// <summary>
/// With no mouse the delta is zero, the same as a mouse that did not move.
/// </summary>
public class MouseMovementDelta : MouseNode<float2> { protected override float2 GetState(InputInterface input) => input.Mouse?.DirectDelta.Value ?? float2.Zero; }
