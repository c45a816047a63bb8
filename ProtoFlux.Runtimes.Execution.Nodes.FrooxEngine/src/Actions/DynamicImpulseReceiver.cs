/*
 * Flow node that runs its OnTriggered impulse when a dynamic impulse with its tag is fired at a
 * hierarchy containing its proxy. ProxyAdded copies the Tag global onto the proxy and installs a
 * Trigger delegate. The helper finds proxies by that Tag and calls the delegate. ProxyRemoved
 * clears both unless another instance still uses the proxy.
 */
using System;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Actions
{
    [NodeCategory("Flow")]
    public class DynamicImpulseReceiver : ProxyVoidNode<FrooxEngineContext, DynamicImpulseReceiver.Proxy>
    {
        /// <summary>
        /// Holds the tag; the search reads the copy stored on the proxy, not this global.
        /// </summary>
        public readonly GlobalRef<string> Tag;

        public Call OnTriggered;

        /// <summary>
        /// Keeps the proxy's Tag in step with a new global value; does nothing when no proxy exists
        /// for this context.
        /// </summary>
        private void OnTagChanged(string newTag, FrooxEngineContext context)
        {
            DynamicImpulseReceiver.Proxy proxy = this.GetProxy(context);
            if (proxy == null)
            {
                return;
            }

            proxy.Tag = newTag;
        }

        protected override void ProxyAdded(DynamicImpulseReceiver.Proxy proxy, FrooxEngineContext context)
        {
            IExecutionRuntime rootRuntime;
            // The path and root runtime are captured now so the delegate can later tell whether a
            // caller is already running on this node's path.
            NodeContextPath path = context.CaptureContextPath(out rootRuntime);
            ProtoFluxNodeGroup group = context.Group;
            proxy.Tag = context.CurrentScope.ReadGlobal(this.Tag);
            proxy.Trigger = delegate(FrooxEngineContext triggerContext)
            {
                // A null context, or one on another path, cannot run this node's impulse directly,
                // so it is run through the node's group at the captured path. Otherwise
                // OnTriggered runs inside the caller's own context.
                if (triggerContext == null || !triggerContext.IsCurrentPath(rootRuntime, path))
                {
                    group.ExecuteImmediatelly(path, delegate(FrooxEngineContext c)
                    {
                        ExecutionContextExtensions.Execute(this.OnTriggered, c);
                    });
                    return;
                }
                ExecutionContextExtensions.Execute(this.OnTriggered, triggerContext);
            };
        }

        protected override void ProxyRemoved(DynamicImpulseReceiver.Proxy proxy, FrooxEngineContext context, bool inUseByAnotherInstance)
        {
            // A proxy shared with another instance keeps its Tag and Trigger for that instance.
            if (inUseByAnotherInstance)
            {
                return;
            }

            // With Trigger cleared, the helper's null-conditional call does nothing if this proxy
            // is still found.
            proxy.Tag = null;
            proxy.Trigger = null;
        }

        public DynamicImpulseReceiver()
        {
            this.Tag = new GlobalRef<string>(this, 0);
        }

        [Category(new string[]
        {
            "Hidden"
        })]
        public class Proxy : ProtoFluxEngineProxy, IDynamicImpulseTarget
        {
            public DynamicImpulseHandler Trigger;

            public string Tag { get; set; }

            protected override void InitializeSyncMembers()
            {
                base.InitializeSyncMembers();
            }

            // Returns only the five inherited sync members at indices 0 to 4; Tag and Trigger are
            // plain members and not among them.
            public override ISyncMember GetSyncMember(int index)
            {
                switch (index)
                {
                    case 0: return this.persistent;
                    case 1: return this.updateOrder;
                    case 2: return this.EnabledField;
                    case 3: return this.Node;
                    case 4: return this.Path;
                    default: throw new ArgumentOutOfRangeException();
                }
            }

            public static DynamicImpulseReceiver.Proxy __New()
            {
                return new DynamicImpulseReceiver.Proxy();
            }
        }
    }
}
