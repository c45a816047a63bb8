/*
 * Mirrors the state of a TouchController input device as graph outputs. The class follows the same
 * pattern as the other controller nodes: the constructor creates one ValueOutput per input, and
 * Update copies each value from a TouchControllerProxy into the matching output for the context.
 * Button, touch and click flags fall back to false, analog axes to 0.0f, and the joystick to
 * float2.Zero. The Model output is read differently from the other outputs.
 */
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Renderite.Shared;
using FrooxEngine;
using FrooxEngine.ProtoFlux;

#pragma warning disable
namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Input.Controllers;

public class TouchController : ControllerNode<global::FrooxEngine.TouchController, TouchControllerProxy>
{
	/// <summary>
	/// Model reports which controller model the proxy describes, as a TouchControllerModel value
	/// rather than a bool or float reading.
	/// </summary>
	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<TouchControllerModel> Model;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> Start;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> ButtonYB;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> ButtonXA;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> ButtonYB_Touch;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> ButtonXA_Touch;

	/// <summary>
	/// ThumbRestTouch is a touch-only flag. Unlike the other inputs, it has no matching press or
	/// analog output.
	/// </summary>
	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> ThumbRestTouch;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<float> Grip;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> GripClick;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<float2> Joystick;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> JoystickTouch;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> JoystickClick;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<float> Trigger;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> TriggerTouch;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> TriggerClick;

	/// <summary>
	/// Any output whose proxy or target is null receives a neutral default, so Update writes every
	/// output on each call even when no device data is available.
	/// </summary>
	protected override void Update(TouchControllerProxy proxy, FrooxEngineContext context)
	{
		// Model is read through .Value directly, not through .Target?.Value, so only a null proxy
		// triggers the fallback. The fallback is the enum value cast from -1. The result is cast
		// to the Renderite.Shared type to match the output's type.
		this.Model.Write((Renderite.Shared.TouchControllerModel)(proxy?.Model.Value ?? ((TouchControllerModel)(-1))), context);
		this.Start.Write(proxy?.Start.Target?.Value ?? false, context);
		this.ButtonYB.Write(proxy?.ButtonYB.Target?.Value ?? false, context);
		this.ButtonXA.Write(proxy?.ButtonXA.Target?.Value ?? false, context);
		this.ButtonYB_Touch.Write(proxy?.ButtonYB_Touch.Target?.Value ?? false, context);
		this.ButtonXA_Touch.Write(proxy?.ButtonXA_Touch.Target?.Value ?? false, context);
		this.ThumbRestTouch.Write(proxy?.ThumbRestTouch.Target?.Value ?? false, context);
		this.Grip.Write(proxy?.Grip.Target?.Value ?? 0.0f, context);
		this.GripClick.Write(proxy?.GripClick.Target?.Value ?? false, context);
		this.Joystick.Write(proxy?.Joystick.Target?.Value ?? float2.Zero, context);
		this.JoystickTouch.Write(proxy?.JoystickTouch.Target?.Value ?? false, context);
		this.JoystickClick.Write(proxy?.JoystickClick.Target?.Value ?? false, context);
		this.Trigger.Write(proxy?.Trigger.Target?.Value ?? 0.0f, context);
		this.TriggerTouch.Write(proxy?.TriggerTouch.Target?.Value ?? false, context);
		this.TriggerClick.Write(proxy?.TriggerClick.Target?.Value ?? false, context);
	}

	/// <summary>
	/// Every readonly output must be assigned in the constructor, with this node passed as its
	/// owner, before Update can write to it.
	/// </summary>
	public TouchController()
	{
		this.Model = new ValueOutput<TouchControllerModel>(this);
		this.Start = new ValueOutput<bool>(this);
		this.ButtonYB = new ValueOutput<bool>(this);
		this.ButtonXA = new ValueOutput<bool>(this);
		this.ButtonYB_Touch = new ValueOutput<bool>(this);
		this.ButtonXA_Touch = new ValueOutput<bool>(this);
		this.ThumbRestTouch = new ValueOutput<bool>(this);
		this.Grip = new ValueOutput<float>(this);
		this.GripClick = new ValueOutput<bool>(this);
		this.Joystick = new ValueOutput<float2>(this);
		this.JoystickTouch = new ValueOutput<bool>(this);
		this.JoystickClick = new ValueOutput<bool>(this);
		this.Trigger = new ValueOutput<float>(this);
		this.TriggerTouch = new ValueOutput<bool>(this);
		this.TriggerClick = new ValueOutput<bool>(this);
	}
}
