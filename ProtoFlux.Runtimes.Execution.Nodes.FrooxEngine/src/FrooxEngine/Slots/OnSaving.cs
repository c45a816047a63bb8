/*
 * Runs Trigger synchronously just before a save starts. The proxy's OnSaving passes the Saving
 * delegate to SaveControl.OnBeforeSaveStart. That delegate runs Trigger at once through the node
 * group under the context path captured in ProxyAdded, instead of scheduling it on the event
 * dispatcher like the load and import events.
 */
using System;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[NodeCategory("Flow/Events")]
public class OnSaving : ProxyVoidNode<FrooxEngineContext, OnSaving.Proxy>
{
    public Call Trigger;

    protected override void ProxyAdded(Proxy proxy, FrooxEngineContext context)
    {
        NodeContextPath contextPath = context.CaptureContextPath();
        ProtoFluxNodeGroup group = context.Group;
        // Immediate execution lets the flow act before the save begins. There is no flag to replay
        // a save that happened before the node attached.
        Action savingAction = () =>
        {
            group.ExecuteImmediatelly(contextPath, c =>
            {
                Trigger.Execute(c);
            });
        };
        proxy.Saving = savingAction;
    }

    protected override void ProxyRemoved(Proxy proxy, FrooxEngineContext context, bool inUseByAnotherInstance)
    {
        // While another instance uses the proxy, its Saving delegate is left in place.
        if (inUseByAnotherInstance)
        {
            return;
        }
        proxy.Saving = null;
    }

    [global::FrooxEngine.Category("Hidden")]
    public class Proxy : ProtoFluxEngineProxy
    {
        public Action Saving;
        protected override void OnSaving(SaveControl control)
        {
            control.OnBeforeSaveStart(Saving);
        }
    }
}
