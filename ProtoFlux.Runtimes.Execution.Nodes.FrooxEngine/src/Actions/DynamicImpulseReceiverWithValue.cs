/*
 * Flow node that receives a dynamic impulse carrying an unmanaged value of type T, writes it to
 * its Value output and then runs OnTriggered. ProxyAdded copies the Tag global onto the proxy and
 * installs a Trigger delegate. The helper reaches this proxy type through its reflection route or
 * through DynamicImpulseTriggerWithValue<T>. ProxyRemoved clears Tag and Trigger unless another
 * instance still uses the proxy. It shares its overload and display name with
 * DynamicImpulseReceiverWithObject<T>.
 */
using System;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Actions
{
    [NodeCategory("Flow")]
    [NodeOverload("Engine.DynamicImpulseReceiverWithData")]
    [NodeName("Dynamic Impulse Receiver With Data", false)]
    public class DynamicImpulseReceiverWithValue<T> : ProxyVoidNode<FrooxEngineContext, DynamicImpulseReceiverWithValue<T>.Proxy> where T : unmanaged
    {
        public readonly GlobalRef<string> Tag;

        public Call OnTriggered;

        /// <summary>
        /// Written on each trigger just before OnTriggered runs, in the same context.
        /// </summary>
        public readonly ValueOutput<T> Value;

        /// <summary>
        /// Reports that the node cannot be evaluated; Value gets its content only from the writes
        /// inside the trigger.
        /// </summary>
        public override bool CanBeEvaluated
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Copies a new tag to this context's proxy; no proxy means nothing to update.
        /// </summary>
        private void OnTagChanged(string newTag, FrooxEngineContext context)
        {
            DynamicImpulseReceiverWithValue<T>.Proxy proxy = this.GetProxy(context);
            if (proxy == null)
            {
                return;
            }

            proxy.Tag = newTag;
        }

        protected override void ProxyAdded(DynamicImpulseReceiverWithValue<T>.Proxy proxy, FrooxEngineContext context)
        {
            IExecutionRuntime rootRuntime;
            // Captured so the delegate can compare a caller's context against this node's own
            // path.
            NodeContextPath path = context.CaptureContextPath(out rootRuntime);
            ProtoFluxNodeGroup group = context.Group;
            proxy.Tag = context.CurrentScope.ReadGlobal(this.Tag);
            proxy.Trigger = delegate(T value, FrooxEngineContext triggerContext)
            {
                // A null context or one on another path runs the write and impulse through the
                // group at the captured path; a caller on the same path runs them in its own
                // context.
                if (triggerContext == null || !triggerContext.IsCurrentPath(rootRuntime, path))
                {
                    group.ExecuteImmediatelly(path, delegate(FrooxEngineContext c)
                    {
                        // The write must come before Execute; in the other order, OnTriggered
                        // would see whatever Value held before this call.
                        ExecutionContextExtensions.Write<T>(this.Value, value, c);
                        ExecutionContextExtensions.Execute(this.OnTriggered, c);
                    });
                    return;
                }
                ExecutionContextExtensions.Write<T>(this.Value, value, triggerContext);
                ExecutionContextExtensions.Execute(this.OnTriggered, triggerContext);
            };
        }

        protected override void ProxyRemoved(DynamicImpulseReceiverWithValue<T>.Proxy proxy, FrooxEngineContext context, bool inUseByAnotherInstance)
        {
            // Another instance still relies on this proxy's Tag and Trigger, so they stay.
            if (inUseByAnotherInstance)
            {
                return;
            }

            // Clearing Trigger turns the helper's null-conditional call into a no-op for this
            // proxy.
            proxy.Tag = null;
            proxy.Trigger = null;
        }

        public DynamicImpulseReceiverWithValue()
        {
            this.Tag = new GlobalRef<string>(this, 0);
            this.Value = new ValueOutput<T>(this);
        }

        [Category(new string[]
        {
            "Hidden"
        })]
        public class Proxy : ProtoFluxEngineProxy, IDynamicImpulseTarget
        {
            public DynamicImpulseHandler<T> Trigger;

            public string Tag { get; set; }

            protected override void InitializeSyncMembers()
            {
                base.InitializeSyncMembers();
            }

            // Only the five inherited sync members at indices 0 to 4; Tag and Trigger are not
            // synced members.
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

            public static DynamicImpulseReceiverWithValue<T>.Proxy __New()
            {
                return new DynamicImpulseReceiverWithValue<T>.Proxy();
            }
        }
    }
}
