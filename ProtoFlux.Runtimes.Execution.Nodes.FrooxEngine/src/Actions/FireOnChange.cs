using System;
using System.Collections.Generic;
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Actions;

/// <summary>
/// Base for nodes that run OnChanged when the watched input differs from the value stored on the
/// shared proxy, with one proxy per accessed component.
/// </summary>
[NodeCategory("Flow")]
[NodeName("Fire On Change", false)]
public abstract class FireOnChange<T, P> : ProxyVoidNode<FrooxEngineContext, P>, IExecutionChangeListener<FrooxEngineContext> where P : ProtoFluxEngineProxy, ILastValueProxy<T>, new()
{
	public ObjectInput<User> OnlyForUser;

	public Call OnChanged;

	/// <summary>
	/// Handlers are kept per context so ProxyRemoved can unsubscribe the exact delegate instances
	/// that were added.
	/// </summary>
	private ObjectStore<Action<IChangeable>> _enabledChangedHandler;
	private ObjectStore<SlotEvent> _activeChangedHandler;

	protected abstract T GetCurrent(FrooxEngineContext context);

	public override bool CanBeEvaluated => false;

	protected bool InputListensToChanges { get; private set; }

	// Determines whether change detections should occur for the current component context
	private bool ShouldListen(P proxy)
	{
		return proxy.Enabled && proxy.Slot.IsActive;
	}

	/// <summary>
	/// Called after a new proxy has been inserted into the proxy map.
	/// When multiple nodes access the same component but need to register for different events
	/// you can use this to set up listeners or check correct registration.
	/// </summary>
	/// <param name="proxy">The proxy for the component you access.</param>
	/// <param name="context">The context from where it was accessed.</param>
	protected override void ProxyAdded(P proxy, FrooxEngineContext context)
	{
		var path = context.CaptureContextPath();
		context.GetEventDispatcher(out var dispatcher);

		Action<IChangeable> enabledChangedHandler = (IChangeable element) => {
			// The state check is deferred through the dispatcher so it runs inside a proper
			// execution context for the captured path rather than inside the engine's change
			// callback.
			dispatcher.ScheduleEvent(path, (FrooxEngineContext c) => UpdateListenerState(c), true);
		};
		SlotEvent activeChangedHandler = (Slot slot) => {
			dispatcher.ScheduleEvent(path, (FrooxEngineContext c) => UpdateListenerState(c), true);
		};
		proxy.EnabledField.Changed += enabledChangedHandler;
		proxy.Slot.ActiveChanged += activeChangedHandler;

		_enabledChangedHandler.Write(enabledChangedHandler, context);
		_activeChangedHandler.Write(activeChangedHandler, context);

		// Seeds the listening flag right away; later toggles go through UpdateListenerState.
		InputListensToChanges = ShouldListen(proxy);

		// Initialize baseline value
		dispatcher.ScheduleEvent(path, (FrooxEngineContext c) => {
			if (DetectChanges(proxy, c))
				proxy.Last = GetCurrent(c);
		}, true);
	}

	/// <summary>
	/// Called after the last instance of the node is destroyed and with it the proxy.
	/// You can use this to unregister any listeners registered in ProxyAdded.
	/// </summary>
	/// <param name="proxy">The proxy for the component you access.</param>
	/// <param name="context">The context from where it was accessed.</param>
	protected override void ProxyRemoved(P proxy, FrooxEngineContext context, bool inUseByAnotherInstance)
	{
		// Another node instance still shares this proxy and its listeners, so they must stay
		// hooked.
		if (inUseByAnotherInstance)
			return;

		proxy.EnabledField.Changed -= _enabledChangedHandler.Read(context);
		proxy.Slot.ActiveChanged -= _activeChangedHandler.Read(context);
		_enabledChangedHandler.Clear(context);
		_activeChangedHandler.Clear(context);
	}

	protected void UpdateListenerState(FrooxEngineContext context)
	{
		var proxy = GetProxy(context);
		if (proxy == null)
			return;

		bool listen = ShouldListen(proxy);

		// Only invalidate dependents if the state actually toggled
		// preventing mark dirty storms when properties trigger multiple bounding rebuilds
		if (listen != InputListensToChanges)
		{
			InputListensToChanges = listen;
			context.Group.MarkChangeTrackingDirty();
		}
	}

	public void Changed(FrooxEngineContext context)
	{
		var proxy = GetProxy(context);
		if (proxy == null)
			return;

		// Ensure we still fulfill the conditions (Enabled, user filter)
		if (!DetectChanges(proxy, context))
			return;

		T currentValue = GetCurrent(context);
		if (EqualityComparer<T>.Default.Equals(currentValue, proxy.Last))
			return;

		// Last is updated before ShouldFire, so on the true and false variants an ignored
		// transition still moves the baseline; for example false then true then false fires only
		// once on FireOnTrue.
		proxy.Last = currentValue;

		if (ShouldFire(currentValue))
			OnChanged.Execute(context);
	}

	// Can expand to add more true a change should be detected.
	private bool DetectChanges(P proxy, FrooxEngineContext context)
	{
		if (!proxy.Enabled)
			return false;

		// A given user restricts firing to that user's own client; with no user, anything under a
		// user root fires only for the user who owns that root.
		var targetUser = OnlyForUser.Evaluate(context);
		if (targetUser != null)
		{
			if (!targetUser.IsLocalUser)
				return false;
		}
		else
		{
			// local user protection
			if (proxy.Slot.ActiveUserRoot != null && !proxy.IsUnderLocalUser)
				return false;
		}

		return true;
	}

	protected virtual bool ShouldFire(T value) => true;
}

[NodeOverload("Engine.FireOnChange")]
public class FireOnValueChange<T> : FireOnChange<T, ValueProxy<T>> where T : unmanaged
{
	public ValueInput<T> Value;

	public bool ValueListensToChanges => InputListensToChanges;

	protected override T GetCurrent(FrooxEngineContext context) => Value.Evaluate(context, default(T));
}

[NodeOverload("Engine.FireOnChange")]
public class FireOnObjectValueChange<T> : FireOnChange<T, ValueProxy<T>>
{
	public ObjectInput<T> Value;
	public static bool IsValidGenericType => Coder<T>.IsSupported;

	public bool ValueListensToChanges => InputListensToChanges;

	protected override T GetCurrent(FrooxEngineContext context) => Value.Evaluate(context, default(T));
}

[NodeOverload("Engine.FireOnChange")]
public class FireOnRefChange<T> : FireOnChange<T, RefProxy<T>> where T : class, IWorldElement
{
	public ObjectInput<T> Value;

	public bool ValueListensToChanges => InputListensToChanges;

	/// <summary>
	/// Reference values that are not global world elements are filtered before comparison, so they
	/// are not stored as Last.
	/// </summary>
	protected override T GetCurrent(FrooxEngineContext context) => Value.Evaluate(context, default(T)).FilterGlobalWorldElement();
}

[NodeOverload("Engine.FireOnChange")]
public class FireOnTypeChange : FireOnChange<Type, TypeProxy>
{
	public ObjectInput<Type> Value;

	public bool ValueListensToChanges => InputListensToChanges;

	protected override Type GetCurrent(FrooxEngineContext context) => Value.Evaluate(context, (Type)null);
}

[NodeName("Fire On True", false)]
public class FireOnTrue : FireOnChange<bool, ValueProxy<bool>>
{
	public ValueInput<bool> Condition;

	public bool ConditionListensToChanges => InputListensToChanges;

	protected override bool GetCurrent(FrooxEngineContext context) => Condition.Evaluate(context, false);

	protected override bool ShouldFire(bool value) => value == true;
}

[NodeName("Fire On False", false)]
public class FireOnFalse : FireOnChange<bool, ValueProxy<bool>>
{
	public ValueInput<bool> Condition;

	public bool ConditionListensToChanges => InputListensToChanges;

	protected override bool GetCurrent(FrooxEngineContext context) => Condition.Evaluate(context, false);

	protected override bool ShouldFire(bool value) => value == false;
}
