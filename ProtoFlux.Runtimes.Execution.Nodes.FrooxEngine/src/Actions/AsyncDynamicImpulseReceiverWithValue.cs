/*
 * Receives async dynamic impulses that carry an unmanaged value payload. It follows the same proxy
 * pattern as the object variant: ProxyAdded sets the tag and trigger, and ProxyRemoved clears them
 * unless another instance still uses the proxy. On a trigger, the value goes to the Value output
 * before OnTriggered runs. The call runs in the caller's context when that context is on the
 * captured path, or in one rebuilt by the group.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Actions;

using global::FrooxEngine;
using global::FrooxEngine.ProtoFlux;
using global::FrooxEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

[NodeCategory("Flow/Async")]
[NodeOverload("Engine.AsyncDynamicImpulseReceiver")]
[NodeName("Async Dynamic Impulse Receiver With Data")]
public class AsyncDynamicImpulseReceiverWithValue<T> : ProxyVoidNode<FrooxEngineContext, AsyncDynamicImpulseReceiverWithValue<T>.Proxy> where T : unmanaged
{
	public readonly GlobalRef<string> Tag;
	public AsyncCall OnTriggered;

	public readonly ValueOutput<T> Value;

	/// <summary>
	/// The output holds data only during a triggered run, so evaluating it on demand is disabled.
	/// </summary>
	public override bool CanBeEvaluated => false;

	private void OnTagChanged(string newTag, FrooxEngineContext context)
	{
		var proxy = this.GetProxy(context);
		if (proxy is null)
			return;

		proxy.Tag = newTag;
	}

	protected override void ProxyAdded(AsyncDynamicImpulseReceiverWithValue<T>.Proxy proxy, FrooxEngineContext context)
	{
		var path = context.CaptureContextPath(out var rootRuntime);
		var group = context.Group;
		proxy.Tag = context.CurrentScope.ReadGlobal(this.Tag);
		// The handler captures path, rootRuntime and group when the proxy is added; a later
		// trigger uses those captured values even if this context has moved on.
		proxy.Trigger = async (value, trigerringContext) =>
		{
			if (trigerringContext is not null && trigerringContext.IsCurrentPath(rootRuntime, path))
			{
				this.Value.Write(value, trigerringContext);
				await this.OnTriggered.ExecuteAsync(trigerringContext);
			}
			else
				await group.ExecuteImmediatellyAsync(path, async (c) =>
				{
					this.Value.Write(value, c);
					await this.OnTriggered.ExecuteAsync(c);
				});
		};
	}

	/// <summary>
	/// When inUseByAnotherInstance is true, the proxy stays intact so the other instance still
	/// receives impulses.
	/// </summary>
	protected override void ProxyRemoved(AsyncDynamicImpulseReceiverWithValue<T>.Proxy proxy, FrooxEngineContext context, bool inUseByAnotherInstance)
	{
		if (inUseByAnotherInstance)
			return;

		proxy.Tag = null;
		proxy.Trigger = null;
	}

	[Category("Hidden")]
	public class Proxy : ProtoFluxEngineProxy, IDynamicImpulseTarget
	{
		public string Tag { get; set; }
		public AsyncDynamicImpulseHandler<T> Trigger;
	}
}
