/*
 * Watches one avatar anchor per execution context and turns its local-user events into ProtoFlux
 * events. Each callback is scheduled on the execution event dispatcher with the context path
 * captured when the anchor was attached. Subclasses get Register, Unregister and Clear hooks for
 * their own subscriptions. AnchorEvents reports the anchored or released user.
 * AnchorLocomotionData also listens for stay events and reports locomotion input from an input
 * group that lives while the user is anchored. Two function nodes look up the user on an anchor,
 * and a user's current anchor.
 */
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using FrooxEngine.ProtoFlux.CoreNodes;
using FrooxEngine.ProtoFlux.Runtimes.Execution.Nodes;
using FrooxEngine.CommonAvatar;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Avatar.Anchors;

[NodeCategory("Avatars/Anchors")]
public abstract class AnchorEventsBase : VoidNode<FrooxEngineContext>
{
	public readonly GlobalRef<AvatarAnchor> Anchor;

	public override bool CanBeEvaluated => false;

	/// <summary>
	/// The delegates attached to the anchor are stored per context so the same instances can be
	/// removed later; removing a newly built lambda would leave the original handler attached.
	/// </summary>
	private ObjectStore<AvatarAnchor> _current;
	private ObjectStore<AvatarAnchorUserEvent> _anchored;
	private ObjectStore<AvatarAnchorUserEvent> _released;

	/// <summary>
	/// Register runs after the base has attached its handlers and before the stores are written.
	/// Unregister runs after the base has detached them. Clear runs only when the new anchor is
	/// null, after the base stores are cleared.
	/// </summary>
	protected abstract void Register(AvatarAnchor anchor, NodeContextPath path, ExecutionEventDispatcher<FrooxEngineContext> dispatcher, FrooxEngineContext context);
	protected abstract void Unregister(AvatarAnchor anchor, FrooxEngineContext context);
	protected abstract void Clear(FrooxEngineContext context);
	protected abstract void HandleAnchored(User user, FrooxEngineContext context);
	protected abstract void HandleReleased(User user, FrooxEngineContext context);

	/// <summary>
	/// Returns early when the anchor has not changed, so setting the same anchor twice does not
	/// subscribe twice. Otherwise the old anchor is detached first, then the new one is attached,
	/// or everything is cleared when the new anchor is null.
	/// </summary>
	private void OnAnchorChanged(AvatarAnchor anchor, FrooxEngineContext context)
	{
		AvatarAnchor current = _current.Read(context);
		if (anchor == current)
			return;

		// unregister old
		if (current is not null)
		{
			current.LocalUserAnchored -= _anchored.Read(context);
			current.LocalUserReleased -= _released.Read(context);
			Unregister(current, context);
		}

		// register new
		if (anchor is not null)
		{
			// The path and dispatcher are captured now because the anchor raises its events later,
			// outside this call; scheduling through them runs the handlers in this node's context.
			var path = context.CaptureContextPath();
			context.GetEventDispatcher(out var dispatcher);

			// The anchor argument is ignored; only the user reaches the handler.
			AvatarAnchorUserEvent anchoredCallback = (a, u) => {
				dispatcher.ScheduleEvent(path, c => HandleAnchored(u, c), true);
			};

			AvatarAnchorUserEvent releasedCallback = (a, u) => {
				dispatcher.ScheduleEvent(path, c => HandleReleased(u, c), true);
			};

			anchor.LocalUserAnchored += anchoredCallback;
			anchor.LocalUserReleased += releasedCallback;

			Register(anchor, path, dispatcher, context);

			_current.Write(anchor, context);
			_anchored.Write(anchoredCallback, context);
			_released.Write(releasedCallback, context);
		}
		// clear
		else
		{
			// Stores are cleared only for a null anchor. When switching to another anchor, the
			// writes in the branch above overwrite them.
			StoreHelpers.Clear(_current, context);
			StoreHelpers.Clear(_anchored, context);
			StoreHelpers.Clear(_released, context);
			Clear(context);
		}
	}
}

/// <summary>
/// The hooks are empty because this node needs nothing beyond the base events. Each handler writes
/// the user before firing its call, so nodes downstream of OnAnchored or OnReleased read that user
/// from the User output.
/// </summary>
public class AnchorEvents : AnchorEventsBase
{
	public Call OnAnchored;
	public Call OnReleased;
	public readonly ObjectOutput<User> User;

	protected override void Register(AvatarAnchor anchor, NodeContextPath path, ExecutionEventDispatcher<FrooxEngineContext> dispatcher, FrooxEngineContext context)
	{

	}

	protected override void Unregister(AvatarAnchor anchor, FrooxEngineContext context)
	{

	}

	protected override void Clear(FrooxEngineContext context)
	{

	}

	protected override void HandleAnchored(User user, FrooxEngineContext context)
	{
		User.Write(user, context);
		OnAnchored.Execute(context);
	}

	protected override void HandleReleased(User user, FrooxEngineContext context)
	{
		User.Write(user, context);
		OnReleased.Execute(context);
	}
}


/// <summary>
/// While a local user is anchored, an input group is registered. Each stay event copies its axis
/// and action values to the outputs and fires OnLocomotionUpdate.
/// </summary>
public class AnchorLocomotionData : AnchorEventsBase, IMappableNode
{
	public Call OnLocomotionUpdate;
	public readonly ValueOutput<bool> HasPrimary;
	public readonly ValueOutput<bool> HasSecondary;
	public readonly ValueOutput<float2> PrimaryAxis;
	public readonly ValueOutput<float2> SecondaryAxis;
	public readonly ValueOutput<bool> PrimaryAction;
	public readonly ValueOutput<bool> SecondaryAction;

	private ObjectStore<AvatarAnchorUserEvent> _userStay;
	private ObjectStore<AnchorLocomotionInputs> _locomotionInputs;

	private NodeEventHandler<FrooxEngineContext> _handler;

	protected override void Register(AvatarAnchor anchor, NodeContextPath path, ExecutionEventDispatcher<FrooxEngineContext> dispatcher, FrooxEngineContext context)
	{
		// One handler delegate is created and reused for every registration.
		_handler ??= HandleStay;

		// Unlike the base callbacks, the user is passed as the event argument, and HandleStay
		// unpacks it.
		AvatarAnchorUserEvent userStay = (a, u) => {
			dispatcher.ScheduleEvent(path, _handler, u, true);
		};
		anchor.LocalUserStay += userStay;
		_userStay.Write(userStay, context);
	}

	protected override void Unregister(AvatarAnchor anchor, FrooxEngineContext context)
	{
		UnregisterInputs(context);
		anchor.LocalUserStay -= _userStay.Read(context);
	}

	protected override void Clear(FrooxEngineContext context)
	{
		StoreHelpers.Clear(_userStay, context);
		UnregisterInputs(context);
	}

	protected override void HandleAnchored(User user, FrooxEngineContext context)
	{
		// A new input group is made each time a user anchors, registered under this node's root
		// container. UnregisterInputs removes it on release, detach or clear.
		AnchorLocomotionInputs inputs = new AnchorLocomotionInputs();
		_locomotionInputs.Write(inputs, context);

		context.World.Input.RegisterInputGroup(inputs, context.GetRootContainer(this));
	}

	protected override void HandleReleased(User user, FrooxEngineContext context)
	{
		// A release by a non-local user leaves the local input group registered.
		if (!user.IsLocalUser)
			return;

		UnregisterInputs(context);
	}

	private void UnregisterInputs(FrooxEngineContext context)
	{
		// Does nothing if no group is stored, so release, Unregister and Clear can all call it
		// safely in any order.
		AnchorLocomotionInputs inputs = _locomotionInputs.Read(context);
		if (inputs is not null)
		{
			context.World.Input.UnregisterInputGroup(ref inputs);
			StoreHelpers.Clear(_locomotionInputs, context);
		}
	}

	private void HandleStay(FrooxEngineContext context, object userObj)
	{
		// Stay events for other users, or any that arrive before an input group exists, are
		// ignored, and the outputs keep their last values.
		if (userObj is not User user || !user.IsLocalUser)
			return;
		AnchorLocomotionInputs inputs = _locomotionInputs.Read(context);
		if (inputs is null)
			return;

		// A side counts as present only when both its action and its axis have values. The axis
		// and action outputs are written either way.
		HasPrimary.Write(inputs.PrimaryAction.HasValue && inputs.PrimaryAxis.HasValue, context);
		HasSecondary.Write(inputs.SecondaryAction.HasValue && inputs.SecondaryAxis.HasValue, context);

		PrimaryAxis.Write(inputs.PrimaryAxis, context);
		SecondaryAxis.Write(inputs.SecondaryAxis, context);

		PrimaryAction.Write(inputs.PrimaryAction, context);
		SecondaryAction.Write(inputs.SecondaryAction, context);

		OnLocomotionUpdate.Execute(context);
	}
}

[NodeCategory("Avatars/Anchors")]
[ContinuouslyChanging]
public class AnchoredUser : ObjectFunctionNode<FrooxEngineContext, User>
{
	public ObjectArgument<IAvatarAnchor> Anchor;

	protected override User Compute(FrooxEngineContext context)
	{
		IAvatarAnchor anchor = Anchor.Evaluate(context);
		// With no anchor connected or evaluated, the result is null.
		if (anchor is null)
			return null;

		return anchor.AnchoredUser;
	}
}

[NodeCategory("Avatars/Anchors")]
[ContinuouslyChanging]
public class GetUserAnchor : ObjectFunctionNode<FrooxEngineContext, IAvatarAnchor>
{
	public ObjectArgument<User> User;

	protected override IAvatarAnchor Compute(FrooxEngineContext context)
	{
		// An unconnected User input falls back to the world's local user. A connected input that
		// evaluates to null returns null instead of falling back.
		if ((object)User.Source == null)
		{
			User user = context.World.LocalUser;
			if (user is null)
				return null;

			return AvatarManagerHelper.GetCurrentAnchor(user);
		}

		User inlineUser = User.Evaluate(context);
		if (inlineUser is null)
			return null;

		return AvatarManagerHelper.GetCurrentAnchor(inlineUser);
	}
}
