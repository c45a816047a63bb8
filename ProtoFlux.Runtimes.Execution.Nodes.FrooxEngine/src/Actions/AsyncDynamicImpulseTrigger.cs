/*
 * Sends async dynamic impulses into a slot hierarchy and reports how many targets were triggered.
 * The base node reads the hierarchy, tag and exclude-disabled flag, awaits the subclass's Trigger,
 * and writes the count to TriggeredCount. Three subclasses differ only in the payload they pass to
 * the helper: none, an unmanaged value, or an object.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Actions;

using global::FrooxEngine;
using global::FrooxEngine.ProtoFlux.Runtimes.Execution;
using global::FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using System.Threading.Tasks;

[NodeCategory("Flow/Async")]
public abstract class AsyncDynamicImpulseTriggerBase : AsyncActionBreakableFlowNode<FrooxEngineContext>
{
	public ObjectInput<string> Tag;
	public ObjectInput<Slot> TargetHierarchy;
	public ValueInput<bool> ExcludeDisabled;
	public readonly ValueOutput<int> TriggeredCount;

	protected abstract Task<int> Trigger(Slot hierarchy, string tag, bool excludeDisabled, FrooxEngineContext context);

	/// <summary>
	/// Returns false when there is no hierarchy to search; TriggeredCount is still written, as 0,
	/// so it never keeps a stale count from an earlier run.
	/// </summary>
	protected override async Task<bool> Do(FrooxEngineContext context)
	{
		Slot hierarchy = this.TargetHierarchy.Evaluate(context);
		if (hierarchy is null || hierarchy.IsRemoved)
		{
			this.TriggeredCount.Write(0, context);
			return false;
		}

		string tag = this.Tag.Evaluate(context);
		// An unconnected ExcludeDisabled input counts as false, so by default disabled parts of
		// the hierarchy are included.
		bool excludeDisabled = this.ExcludeDisabled.Evaluate(context, false);

		// The tag is passed on as evaluated, with no null or empty check here.
		var trigCount = await this.Trigger(hierarchy, tag, excludeDisabled, context);
		this.TriggeredCount.Write(trigCount, context);

		return true;
	}
}

[NodeName("Asyncs Dynamic Impulse Trigger")]
public class AsyncDynamicImpulseTrigger : AsyncDynamicImpulseTriggerBase
{
	/// <summary>
	/// Unlike the two data variants, this calls the helper through its Singleton instance rather
	/// than a static method.
	/// </summary>
	protected override Task<int> Trigger(Slot hierarchy, string tag, bool excludeDisabled, FrooxEngineContext context) 
		=> DynamicImpulseHelper.Singleton.TriggerAsyncDynamicImpulse(hierarchy, tag, excludeDisabled, context);
}

[NodeName("Async Dynamic Impulse Trigger With Data")]
[NodeOverload("Engine.AsyncDynamicImpulseTrigger")]
public class AsyncDynamicImpulseTriggerWithValue<T> : AsyncDynamicImpulseTriggerBase where T : unmanaged
{
	public ValueInput<T> Value;
	protected override Task<int> Trigger(Slot hierarchy, string tag, bool excludeDisabled, FrooxEngineContext context)
	{
		// An unconnected Value sends default(T), for example 0 for an int.
		T value = this.Value.Evaluate(context, default(T));
		return DynamicImpulseHelper.TriggerAsyncDynamicImpulseWithValue(hierarchy, tag, excludeDisabled, value, context);
	}
}

[NodeName("Async Dynamic Impulse Trigger With Data")]
[NodeOverload("Engine.AsyncDynamicImpulseTrigger")]
public class AsyncDynamicImpulseTriggerWithObject<T> : AsyncDynamicImpulseTriggerBase
{
	public ObjectInput<T> Value;
	protected override Task<int> Trigger(Slot hierarchy, string tag, bool excludeDisabled, FrooxEngineContext context)
	{
		// An unconnected Value sends default(T), which is null for reference types.
		T value = this.Value.Evaluate(context, default(T));
		return DynamicImpulseHelper.TriggerAsyncDynamicImpulseWithObject(hierarchy, tag, excludeDisabled, value, context);
	}
}
