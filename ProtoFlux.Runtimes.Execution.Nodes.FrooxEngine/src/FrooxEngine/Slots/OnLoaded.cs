/*
 * Fires Trigger when the proxy's OnLoading runs during data loading. ProxyAdded installs a Loaded
 * delegate on the proxy, and that delegate schedules HandleEvent on the event dispatcher under the
 * context path captured at that moment. If loading ran before the delegate existed, the
 * LoadedScheduled flag remembers it, and ProxyAdded replays it once. HandleEvent clears the flag
 * before executing Trigger.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using Elements.Core;
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[NodeCategory("Flow/Events")]
public class OnLoaded : ProxyVoidNode<FrooxEngineContext, OnLoaded.Proxy>
{
    public Call Trigger;

    protected override void ProxyAdded(Proxy proxy, FrooxEngineContext context)
    {
        NodeContextPath contextPath = context.CaptureContextPath();
        context.GetEventDispatcher(out var dispatcher);
        Action loadedAction = () =>
        {
            dispatcher.ScheduleEvent(contextPath, HandleEvent, null, true);
        };
        proxy.Loaded = loadedAction;
        // Covers loading that happened before this node attached: the flag left by OnLoading
        // replays the event once and is reset first, so it is not replayed again.
        if (proxy.LoadedScheduled)
        {
            proxy.LoadedScheduled = false;
            loadedAction();
        }
    }

    protected override void ProxyRemoved(Proxy proxy, FrooxEngineContext context, bool inUseByAnotherInstance)
    {
        // The proxy stays wired while another instance still uses it; only the last user detaches
        // the delegate.
        if (inUseByAnotherInstance)
        {
            return;
        }
        proxy.Loaded = null;
    }

    private void HandleEvent(FrooxEngineContext context, object? eventData)
    {
        // The proxy may be gone by the time the scheduled event runs, so a null proxy skips the
        // trigger.
        Proxy proxy = GetProxy(context);
        if (proxy == null)
        {
            return;
        }
        proxy.LoadedScheduled = false;
        Trigger.Execute(context);
    }

    [global::FrooxEngine.Category("Hidden")]
    public class Proxy : ProtoFluxEngineProxy
    {
        public Action Loaded;
        public bool LoadedScheduled;
        protected override void OnLoading(DataTreeNode node, LoadControl control)
        {
            Loaded?.Invoke();
            // The flag is set whether or not Loaded was invoked. It stays true until HandleEvent
            // or ProxyAdded clears it.
            LoadedScheduled = true;
        }
    }
}
