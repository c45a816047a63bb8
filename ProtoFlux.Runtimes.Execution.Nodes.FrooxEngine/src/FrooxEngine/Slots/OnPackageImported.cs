/*
 * Fires Trigger when the proxy receives OnPackageImported through IPackageImportEventReceiver.
 * ProxyAdded installs an Imported delegate that schedules HandleEvent on the event dispatcher
 * under the captured context path. If the import call arrived before the delegate was installed,
 * the ImportedScheduled flag lets ProxyAdded replay it once. HandleEvent clears the flag and
 * executes Trigger only while a proxy is still found for the context.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[NodeCategory("Flow/Events")]
public class OnPackageImported : ProxyVoidNode<FrooxEngineContext, OnPackageImported.Proxy>
{
    public Call Trigger;

    protected override void ProxyAdded(Proxy proxy, FrooxEngineContext context)
    {
        NodeContextPath contextPath = context.CaptureContextPath();
        context.GetEventDispatcher(out var dispatcher);
        Action importedAction = delegate
        {
            dispatcher.ScheduleEvent(contextPath, HandleEvent, null, true);
        };
        proxy.Imported = importedAction;
        // Replays an import that reached the proxy before this node attached. The flag is cleared
        // first so the event is scheduled once.
        if (proxy.ImportedScheduled)
        {
            proxy.ImportedScheduled = false;
            importedAction();
        }
    }

    protected override void ProxyRemoved(Proxy proxy, FrooxEngineContext context, bool inUseByAnotherInstance)
    {
        if (proxy == null)
        {
            return;
        }
        // A proxy shared with another instance keeps its delegate, so that instance still receives
        // imports.
        if (inUseByAnotherInstance)
        {
            return;
        }
        proxy.Imported = null;
    }

    private void HandleEvent(FrooxEngineContext context, object? eventData)
    {
        Proxy proxy = GetProxy(context);
        if (proxy == null)
        {
            return;
        }
        proxy.ImportedScheduled = false;
        Trigger.Execute(context);
    }

    [global::FrooxEngine.Category("Hidden")]
    public class Proxy : ProtoFluxEngineProxy, IPackageImportEventReceiver, IWorker, IWorldElement
    {
        public Action Imported;
        public bool ImportedScheduled;
        /// <summary>
        /// Invokes whatever delegate is installed, then records the call. Without a delegate, only
        /// the flag is set, and ProxyAdded picks it up later.
        /// </summary>
        public void OnPackageImported()
        {
            Imported?.Invoke();
            ImportedScheduled = true;
        }
    }
}
