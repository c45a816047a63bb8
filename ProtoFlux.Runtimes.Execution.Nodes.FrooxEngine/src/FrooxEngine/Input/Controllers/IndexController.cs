/*
 * Mirrors the state of an IndexController input device as graph outputs. The node's base,
 * ControllerNode, is typed with the engine's IndexController and an IndexControllerProxy. The
 * constructor creates one ValueOutput per input. Update then reads each value from the proxy and
 * writes it into the matching output for the given context. If the proxy or an individual field's
 * target is missing, that output receives its type's neutral value: false, 0.0f or float2.Zero.
 */
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FrooxEngine;
using FrooxEngine.ProtoFlux;

#pragma warning disable
namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Input.Controllers;

public class IndexController : ControllerNode<global::FrooxEngine.IndexController, IndexControllerProxy>
{
	/// <summary>
	/// Every output here is readonly and carries ContinuouslyChanging. Its value is set only by
	/// Update, so it reflects whatever the proxy held at the last update.
	/// </summary>
	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> ButtonA;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> ButtonB;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> ButtonA_Touch;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> ButtonB_Touch;

	/// <summary>
	/// Grip is an analog float, unlike the bool touch and click flags beside it. When no source is
	/// present it reads 0.0f.
	/// </summary>
	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<float> Grip;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> GripTouch;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> GripClick;

	/// <summary>
	/// Joystick is a two-axis float2 value. When the proxy or its target is absent it falls back to
	/// float2.Zero.
	/// </summary>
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

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<float2> Touchpad;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> TouchpadTouch;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<bool> TouchpadPress;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<float> TouchpadForce;

	/// <summary>
	/// The proxy parameter may be null, and each proxy field's Target may also be null. Each line
	/// uses ?. and ?? so either gap yields a default value rather than an exception. The proxy's
	/// fields themselves are dereferenced without ?., so they are expected to be non-null whenever
	/// the proxy exists.
	/// </summary>
	protected override void Update(IndexControllerProxy proxy, FrooxEngineContext context)
	{
		// For example, if proxy is null the whole chain becomes null and ButtonA writes false. If
		// proxy exists but ButtonA.Target is null, the result is also false.
		this.ButtonA.Write(proxy?.ButtonA.Target?.Value ?? false, context);
		this.ButtonB.Write(proxy?.ButtonB.Target?.Value ?? false, context);
		this.ButtonA_Touch.Write(proxy?.ButtonA_Touch.Target?.Value ?? false, context);
		this.ButtonB_Touch.Write(proxy?.ButtonB_Touch.Target?.Value ?? false, context);
		this.Grip.Write(proxy?.Grip.Target?.Value ?? 0.0f, context);
		this.GripTouch.Write(proxy?.GripTouch.Target?.Value ?? false, context);
		this.GripClick.Write(proxy?.GripClick.Target?.Value ?? false, context);
		this.Joystick.Write(proxy?.Joystick.Target?.Value ?? float2.Zero, context);
		this.JoystickTouch.Write(proxy?.JoystickTouch.Target?.Value ?? false, context);
		this.JoystickClick.Write(proxy?.JoystickClick.Target?.Value ?? false, context);
		this.Trigger.Write(proxy?.Trigger.Target?.Value ?? 0.0f, context);
		this.TriggerTouch.Write(proxy?.TriggerTouch.Target?.Value ?? false, context);
		this.TriggerClick.Write(proxy?.TriggerClick.Target?.Value ?? false, context);
		this.Touchpad.Write(proxy?.Touchpad.Target?.Value ?? float2.Zero, context);
		this.TouchpadTouch.Write(proxy?.TouchpadTouch.Target?.Value ?? false, context);
		this.TouchpadPress.Write(proxy?.TouchpadPress.Target?.Value ?? false, context);
		this.TouchpadForce.Write(proxy?.TouchpadForce.Target?.Value ?? 0.0f, context);
	}

	/// <summary>
	/// Because the outputs are readonly, they can only be assigned here. Each is created with this
	/// node as its owner, in the same order as the field declarations.
	/// </summary>
	public IndexController()
	{
		this.ButtonA = new ValueOutput<bool>(this);
		this.ButtonB = new ValueOutput<bool>(this);
		this.ButtonA_Touch = new ValueOutput<bool>(this);
		this.ButtonB_Touch = new ValueOutput<bool>(this);
		this.Grip = new ValueOutput<float>(this);
		this.GripTouch = new ValueOutput<bool>(this);
		this.GripClick = new ValueOutput<bool>(this);
		this.Joystick = new ValueOutput<float2>(this);
		this.JoystickTouch = new ValueOutput<bool>(this);
		this.JoystickClick = new ValueOutput<bool>(this);
		this.Trigger = new ValueOutput<float>(this);
		this.TriggerTouch = new ValueOutput<bool>(this);
		this.TriggerClick = new ValueOutput<bool>(this);
		this.Touchpad = new ValueOutput<float2>(this);
		this.TouchpadTouch = new ValueOutput<bool>(this);
		this.TouchpadPress = new ValueOutput<bool>(this);
		this.TouchpadForce = new ValueOutput<float>(this);
	}
}
