/*
 * Runs OnChange when the boolean Condition flips to the state the subclass's ShouldFire accepts:
 * FireOnLocalTrue fires on a change to true, FireOnLocalFalse on a change to false. AddedToScope
 * seeds the last value and hooks the root container's enabled and active events. Those events only
 * feed UpdateListenerState, RemovedFromScope unhooks them, and Changed compares each new
 * evaluation with the stored value.
 */
using System;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Actions;

[NodeCategory("Flow")]
public abstract class FireOnLocalBool<C> : VoidNode<FrooxEngineContext>,
	IExecutionChangeListener<C>, IScopeEventListener<C>
	where C : FrooxEngineContext
{
	public ValueInput<bool> Condition;
	public Call OnChange;

	private ValueStore<bool> _last;
	private ObjectStore<Component> _container;
	private ObjectStore<Action<IChangeable>> _enabledChangedHandler;
	private ObjectStore<SlotEvent> _activeChangedHandler;

	/// <summary>
	/// Receives the new Condition value only after it differs from the stored one; returning true
	/// makes Changed run OnChange.
	/// </summary>
	protected abstract bool ShouldFire(bool state);

	/// <summary>
	/// Last result of ShouldListen, so UpdateListenerState can tell whether the state actually
	/// flipped.
	/// </summary>
	public bool ConditionListensToChanges { private set; get; }

	public void AddedToScope(C context)
	{
		var path = context.CaptureContextPath();
		context.GetEventDispatcher(out var dispatcher);

		// The baseline is set by a scheduled event on the captured path rather than right away.
		dispatcher.ScheduleEvent(path, (FrooxEngineContext c) => {
			_last.Write(Condition.Evaluate(c, false), c);
		}, true);

		var container = context.GetRootContainer(this);

		// Both handlers only schedule UpdateListenerState. They are stored so RemovedFromScope can
		// remove these exact delegate instances, since a new lambda would not match.
		Action<IChangeable> enabledChangedHandler = (IChangeable element) => {
			dispatcher.ScheduleEvent(path, (FrooxEngineContext c) => UpdateListenerState(c), true);
		};
		SlotEvent activeChangedHandler = (Slot slot) => {
			dispatcher.ScheduleEvent(path, (FrooxEngineContext c) => UpdateListenerState(c), true);
		};
		container.EnabledField.Changed += enabledChangedHandler;
		container.Slot.ActiveChanged += activeChangedHandler;

		_container.Write(container, context);
		_activeChangedHandler.Write(activeChangedHandler, context);
		_enabledChangedHandler.Write(enabledChangedHandler, context);

		ConditionListensToChanges = ShouldListen(container);
	}

	public void Changed(C context)
	{
		var condition = Condition.Evaluate(context, false);
		var last = _last.Read(context);
		// Example: stored false and Condition now true, so true is stored; FireOnLocalTrue fires
		// and FireOnLocalFalse does not. An unchanged value does nothing.
		if (condition != last)
		{
			// The new state is stored before OnChange runs, so a flow that makes Condition evaluate
			// again is compared against the new state.
			_last.Write(condition, context);
			if (ShouldFire(condition))
				OnChange.Execute(context);
		}
	}

	public void RemovedFromScope(C context)
	{
		// Needs the container and handlers that AddedToScope stored for this same context.
		var container = _container.Read(context);
		container.EnabledField.Changed -= _enabledChangedHandler.Read(context);
		container.Slot.ActiveChanged -= _activeChangedHandler.Read(context);
		_enabledChangedHandler.Clear(context);
		_activeChangedHandler.Clear(context);
		_container.Clear(context);
	}

	// Determines whether change detections should occur for the current component context
	protected bool ShouldListen(Component component)
	{
		return component.Enabled && component.Slot.IsActive;
	}

	// Triggered when the node's root container is toggled actively or enabled.
	protected void UpdateListenerState(FrooxEngineContext context)
	{
		var container = context.GetRootContainer(this);
		if (container == null)
			return;

		bool listen = ShouldListen(container);
		if (listen != ConditionListensToChanges)
		{
			ConditionListensToChanges = listen;
			context.Group.MarkChangeTrackingDirty();
		}
	}
}

[NodeOverload("Core.Action.FireOnLocalTrue")]
public class FireOnLocalTrue<C> : FireOnLocalBool<C>
	where C : FrooxEngineContext
{
	protected override bool ShouldFire(bool state) => state;
}

[NodeOverload("Core.Action.FireOnLocalFalse")]
public class FireOnLocalFalse<C> : FireOnLocalBool<C>
	where C : FrooxEngineContext
{
	protected override bool ShouldFire(bool state) => !state;
}
