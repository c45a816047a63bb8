/*
 * Receives async dynamic impulses for each node instance through a proxy that holds a tag and a
 * trigger delegate. ProxyAdded fills both and ProxyRemoved clears them. When a trigger fires,
 * OnTriggered runs in the caller's context if that context is already on the captured path;
 * otherwise the group re-enters the path first.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Actions;

using global::FrooxEngine;
using global::FrooxEngine.ProtoFlux;
using global::FrooxEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

[NodeCategory("Flow/Async")]
public class AsyncDynamicImpulseReceiver : ProxyVoidNode<FrooxEngineContext, AsyncDynamicImpulseReceiver.Proxy>
{
	public readonly GlobalRef<string> Tag;
	public AsyncCall OnTriggered;

	/// <summary>
	/// Keeps the proxy's tag in step with a new global tag value; if this context has no proxy, it
	/// does nothing.
	/// </summary>
	private void OnTagChanged(string newTag, FrooxEngineContext context)
	{
		var proxy = this.GetProxy(context);
		if (proxy is null)
			return;

		proxy.Tag = newTag;
	}

	protected override void ProxyAdded(AsyncDynamicImpulseReceiver.Proxy proxy, FrooxEngineContext context)
	{
		var path = context.CaptureContextPath(out var rootRuntime);
		var group = context.Group;
		proxy.Tag = context.CurrentScope.ReadGlobal(this.Tag);
		proxy.Trigger = async (triggeringContext) =>
		{
			// A null context, or one on another path, cannot run OnTriggered directly, so the
			// group rebuilds the captured path first.
			if (triggeringContext is not null && triggeringContext.IsCurrentPath(rootRuntime, path))
				await this.OnTriggered.ExecuteAsync(triggeringContext);
			else
				await group.ExecuteImmediatellyAsync(path, async (c) =>
				{
					await this.OnTriggered.ExecuteAsync(c);
				});
		};
	}

	protected override void ProxyRemoved(AsyncDynamicImpulseReceiver.Proxy proxy, FrooxEngineContext context, bool inUseByAnotherInstance)
	{
		// A proxy still used by another instance keeps its tag and trigger, so that instance can
		// still be reached.
		if (inUseByAnotherInstance)
			return;

		proxy.Tag = null;
		proxy.Trigger = null;
	}

	[Category("Hidden")]
	public class Proxy : ProtoFluxEngineProxy, IDynamicImpulseTarget
	{
		public string Tag { get; set; }
		public AsyncDynamicImpulseHandler Trigger;
	}
}
