/*
 * Fires OnChange whenever the evaluated Value differs from the last value seen, using the default
 * equality comparer of T. When added to a scope, the node schedules an event that records the
 * current value as the baseline. It also subscribes to its root container's enabled and
 * slot-active changes. The container and both handlers are kept in stores, so RemovedFromScope can
 * unsubscribe the same delegates and clear them. Each toggle schedules UpdateListenerState, which
 * recomputes whether the component is enabled and its slot active.
 */
using System;
using System.Collections.Generic;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Actions;

/// <summary>
/// Object twin of FireOnLocalValueChange: fires on any change of an object value, compared with the
/// default equality of <typeparamref name="T"/>; there is no enabled check and no user filter inside
/// Changed.
/// </summary>
[NodeCategory("Flow")]
[NodeOverload("Core.Action.FireOnLocalChange")]
public class FireOnLocalObjectChange<C, T> : VoidNode<FrooxEngineContext>, 
	IExecutionChangeListener<C>, IScopeEventListener<C>
	where C : FrooxEngineContext
{
	public ObjectInput<T> Value;
	public Call OnChange;

	private ObjectStore<T> _last;
	private ObjectStore<Component> _container;
	private ObjectStore<Action<IChangeable>> _enabledChangedHandler;
	private ObjectStore<SlotEvent> _activeChangedHandler;

	public bool ValueListensToChanges { private set; get; }

	public void AddedToScope(C context)
	{
		context.GetEventDispatcher(out var dispatcher);
		var path = context.CaptureContextPath();

		dispatcher.ScheduleEvent(path, (FrooxEngineContext c) => {
			_last.Write(Value.Evaluate(c, default(T)), c);
		}, true);

		var container = context.GetRootContainer(this);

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

		// Set directly here; later toggles go through UpdateListenerState, which also marks the
		// group's change tracking dirty.
		ValueListensToChanges = ShouldListen(container);
	}

	public void RemovedFromScope(C context)
	{
		var container = _container.Read(context);
		// The exact delegates stored in AddedToScope must be removed, because newly built lambdas
		// would unsubscribe nothing.
		container.EnabledField.Changed -= _enabledChangedHandler.Read(context);
		container.Slot.ActiveChanged -= _activeChangedHandler.Read(context);
		_enabledChangedHandler.Clear(context);
		_activeChangedHandler.Clear(context);
		_container.Clear(context);
	}

	public void Changed(C context)
	{
		var value = Value.Evaluate(context, default(T));
		var lastValue = _last.Read(context);
		// The new value is stored before OnChange runs, so a Changed call made from within
		// OnChange with the same value fires nothing. Example: last "a", value "b" fires once and
		// stores "b".
		if (!EqualityComparer<T>.Default.Equals(value, lastValue))
		{
			_last.Write(value, context);
			OnChange.Execute(context);
		}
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
		// Without a root container there is no enabled or active state to check, so the current
		// listening state is kept.
		if (container == null)
			return;

		bool listen = ShouldListen(container);
		if (listen != ValueListensToChanges)
		{
			ValueListensToChanges = listen;
			context.Group.MarkChangeTrackingDirty();
		}
	}
}
