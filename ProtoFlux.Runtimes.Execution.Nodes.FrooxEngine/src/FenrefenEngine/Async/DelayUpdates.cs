/*
 * Flow nodes that hold back an async chain until a number of engine updates, or both a time span
 * and a number of updates, have passed, optionally capturing a value when triggered. OnTriggered,
 * when it is run, starts right away, and Do finishes only after the wait, so work in OnTriggered
 * overlaps the delay. The data variants copy Value into DelayedValue through the BeforeUpdate or
 * BeforeDelay hook before any waiting begins, so later reads see the value from trigger time. The
 * time-based variants differ only in how GetDuration turns their Duration input into a TimeSpan.
 */
using System;
using System.Threading.Tasks;
using Elements.Data;
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Async;

[NodeCategory("Flow/Async")]
[NodeName("Updates Delay", false)]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Async.UpdatesDelay")]
public class DelayUpdates : AsyncActionFlowNode<FrooxEngineContext>
{
	public AsyncCall OnTriggered;

	[DefaultValue(1)]
	public ValueInput<int> Updates;

	protected virtual void BeforeUpdate(FrooxEngineContext context)
	{
	}

	/// <summary>
	/// Updates is evaluated once, with 1 as the fallback, so changing the input during the wait has
	/// no effect.
	/// </summary>
	protected override async Task Do(FrooxEngineContext context)
	{
		int updates = Updates.Evaluate(context, 1);
		BeforeUpdate(context);
		// With nothing connected to trigger, the node just waits the update count inline.
		if (OnTriggered.Target == null)
		{
			await new Updates(updates);
			return;
		}
		// The wait starts as a coroutine before OnTriggered runs, so updates count from the
		// trigger moment and the node finishes after whichever of the two takes longer. With
		// Updates = 3 and an OnTriggered chain that takes 5 updates, the node finishes after 5
		// updates, not 8.
		Task delayTask = context.World.Coroutines.StartTask(async delegate
		{
			await new Updates(updates);
		});
		await OnTriggered.ExecuteAsync(context);
		await delayTask;
	}
}
[NodeOverload("Engine.UpdatesDelayWithData")]
[NodeCategory("Flow/Async")]
[NodeName("Updates Delay with Data", false)]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Async.UpdatesDelayWithValue")]
public class DelayUpdatesWithValue<T> : DelayUpdates where T : unmanaged
{
	public ValueInput<T> Value;

	public readonly ValueOutput<T> DelayedValue;

	/// <summary>
	/// Runs before the wait starts, so Value is captured at trigger time.
	/// </summary>
	protected override void BeforeUpdate(FrooxEngineContext context)
	{
		DelayedValue.Write(Value.Evaluate(context), context);
	}

	/// <summary>
	/// DelayedValue is readonly and owned by this node, so it has to be created here.
	/// </summary>
	public DelayUpdatesWithValue()
	{
		DelayedValue = new ValueOutput<T>(this);
	}
}
[NodeOverload("Engine.UpdatesDelayWithData")]
[NodeCategory("Flow/Async")]
[NodeName("Updates Delay with Data", false)]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Async.UpdatesDelayWithObject")]
public class DelayUpdatesWithObject<T> : DelayUpdates
{
	public ObjectInput<T> Value;

	public readonly ObjectOutput<T> DelayedValue;

	protected override void BeforeUpdate(FrooxEngineContext context)
	{
		DelayedValue.Write(Value.Evaluate(context), context);
	}

	public DelayUpdatesWithObject()
	{
		DelayedValue = new ObjectOutput<T>(this);
	}
}
[NodeCategory("Flow/Async")]
[NodeOverload("Engine.UpdatesOrTimeDelay")]
[NodeName("Updates or Time Delay", false)]
public abstract class DelayUpdatesOrTime : AsyncActionFlowNode<FrooxEngineContext>
{
	public AsyncCall OnTriggered;

	[DefaultValue(1)]
	public ValueInput<int> Updates;

	protected abstract TimeSpan GetDuration(FrooxEngineContext context);

	protected virtual void BeforeDelay(FrooxEngineContext context)
	{
	}

	protected override async Task Do(FrooxEngineContext context)
	{
		// Duration and Updates are each read once, before any waiting.
		TimeSpan duration = GetDuration(context);
		int updates = Updates.Evaluate(context, 1);
		// Stores the starting update index so that updates spent in the timer and in OnTriggered
		// count toward the total.
		int frameIndex = context.World.Time.LocalUpdateIndex;
		// The timer starts before OnTriggered runs, so time spent in the triggered chain counts
		// toward the duration. A zero duration, which is the fallback, completes at once.
		Task delayTask = Task.Delay(duration);
		BeforeDelay(context);
		await OnTriggered.ExecuteAsync(context);
		await delayTask;
		// With Updates = 5 and 3 updates passing during the timer, the node waits 2 more. If 7
		// pass, the remainder is -2 and there is no further wait. So the node waits at least the
		// duration and at least the update count.
		int updatesSinceAction = context.World.Time.LocalUpdateIndex - frameIndex;
		updates -= updatesSinceAction;
		if (updates > 0)
		{
			await new Updates(updates);
		}
	}
}
public class DelayUpdatesOrSecondsInt : DelayUpdatesOrTime
{
	public ValueInput<int> Duration;

	protected override TimeSpan GetDuration(FrooxEngineContext context)
	{
		// Whole seconds: an input of 2 becomes a 2-second TimeSpan.
		return TimeSpan.FromSeconds(Duration.Evaluate(context, 0));
	}
}
public class DelayUpdatesOrSecondsFloat : DelayUpdatesOrTime
{
	public ValueInput<float> Duration;

	protected override TimeSpan GetDuration(FrooxEngineContext context)
	{
		// Fractional seconds: 0.5f gives 500 ms.
		return TimeSpan.FromSeconds(Duration.Evaluate(context, 0f));
	}
}
public class DelayUpdatesOrSecondsDouble : DelayUpdatesOrTime
{
	public ValueInput<double> Duration;

	protected override TimeSpan GetDuration(FrooxEngineContext context)
	{
		return TimeSpan.FromSeconds(Duration.Evaluate(context, 0.0));
	}
}
public class DelayUpdatesOrTimeSpan : DelayUpdatesOrTime
{
	public ValueInput<TimeSpan> Duration;

	protected override TimeSpan GetDuration(FrooxEngineContext context)
	{
		// The TimeSpan input is used unchanged.
		return Duration.Evaluate(context, default(TimeSpan));
	}
}
[NodeOverload("Engine.UpdatesOrTimeDelayWithData")]
[NodeName("Updates or Time Delay with Data", false)]
public abstract class DelayUpdatesOrTimeWithValue<T> : DelayUpdatesOrTime where T : unmanaged
{
	public ValueInput<T> Value;

	public readonly ValueOutput<T> DelayedValue;

	/// <summary>
	/// The value is captured before the timer is awaited, as in the update-only data node.
	/// </summary>
	protected override void BeforeDelay(FrooxEngineContext context)
	{
		DelayedValue.Write(Value.Evaluate(context), context);
	}

	/// <summary>
	/// Protected because the class is abstract. Concrete subclasses only add the Duration input.
	/// </summary>
	protected DelayUpdatesOrTimeWithValue()
	{
		DelayedValue = new ValueOutput<T>(this);
	}
}
public class DelayUpdatesOrTimeWithValueTimeSpan<T> : DelayUpdatesOrTimeWithValue<T> where T : unmanaged
{
	public ValueInput<TimeSpan> Duration;

	protected override TimeSpan GetDuration(FrooxEngineContext context)
	{
		return Duration.Evaluate(context, default(TimeSpan));
	}
}
public class DelayUpdatesOrTimeWithValueSecondsInt<T> : DelayUpdatesOrTimeWithValue<T> where T : unmanaged
{
	public ValueInput<int> Duration;

	protected override TimeSpan GetDuration(FrooxEngineContext context)
	{
		return TimeSpan.FromSeconds(Duration.Evaluate(context, 0));
	}
}
public class DelayUpdatesOrTimeWithValueSecondsFloat<T> : DelayUpdatesOrTimeWithValue<T> where T : unmanaged
{
	public ValueInput<float> Duration;

	protected override TimeSpan GetDuration(FrooxEngineContext context)
	{
		return TimeSpan.FromSeconds(Duration.Evaluate(context, 0f));
	}
}
public class DelayUpdatesOrTimeWithValueSecondsDouble<T> : DelayUpdatesOrTimeWithValue<T> where T : unmanaged
{
	public ValueInput<double> Duration;

	protected override TimeSpan GetDuration(FrooxEngineContext context)
	{
		return TimeSpan.FromSeconds(Duration.Evaluate(context, 0.0));
	}
}
[NodeOverload("Engine.UpdatesOrTimeDelayWithData")]
[NodeName("Updates or Time Delay with Data", false)]
public abstract class DelayUpdatesOrTimeWithObject<T> : DelayUpdatesOrTime
{
	public ObjectInput<T> Value;

	public readonly ObjectOutput<T> DelayedValue;

	protected override void BeforeDelay(FrooxEngineContext context)
	{
		DelayedValue.Write(Value.Evaluate(context), context);
	}

	protected DelayUpdatesOrTimeWithObject()
	{
		DelayedValue = new ObjectOutput<T>(this);
	}
}
public class DelayUpdatesOrTimeWithObjectTimeSpan<T> : DelayUpdatesOrTimeWithObject<T>
{
	public ValueInput<TimeSpan> Duration;

	protected override TimeSpan GetDuration(FrooxEngineContext context)
	{
		return Duration.Evaluate(context, default(TimeSpan));
	}
}
public class DelayUpdatesOrTimeWithObjectSecondsInt<T> : DelayUpdatesOrTimeWithObject<T>
{
	public ValueInput<int> Duration;

	protected override TimeSpan GetDuration(FrooxEngineContext context)
	{
		return TimeSpan.FromSeconds(Duration.Evaluate(context, 0));
	}
}
public class DelayUpdatesOrTimeWithObjectSecondsFloat<T> : DelayUpdatesOrTimeWithObject<T>
{
	public ValueInput<float> Duration;

	protected override TimeSpan GetDuration(FrooxEngineContext context)
	{
		return TimeSpan.FromSeconds(Duration.Evaluate(context, 0f));
	}
}
public class DelayUpdatesOrTimeWithObjectSecondsDouble<T> : DelayUpdatesOrTimeWithObject<T>
{
	public ValueInput<double> Duration;

	protected override TimeSpan GetDuration(FrooxEngineContext context)
	{
		return TimeSpan.FromSeconds(Duration.Evaluate(context, 0.0));
	}
}
