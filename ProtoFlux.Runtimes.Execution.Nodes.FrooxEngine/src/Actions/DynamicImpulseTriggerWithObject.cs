/*
 * Flow node that fires a dynamic impulse carrying a value of type T to matching receivers under
 * the target slot.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Actions
{
    [NodeCategory("Flow")]
    [NodeOverload("Engine.DynamicImpulseTriggerWithData")]
    [NodeName("Dynamic Impulse Trigger With Data", false)]
    public class DynamicImpulseTriggerWithObject<T> : DynamicImpulseTriggerBase
    {
        public ObjectInput<T> Value;

        protected override int Trigger(Slot hierarchy, string tag, bool excludeDisabled, FrooxEngineContext context)
        {
            T value = ExecutionContextExtensions.Evaluate<T>(this.Value, context, default(T));
            // Calls the object route directly, so only DynamicImpulseReceiverWithObject<T> proxies
            // receive it, even when T is a value type.
            return DynamicImpulseHelper.TriggerDynamicImpulseWithObject<T>(hierarchy, tag, excludeDisabled, value, context);
        }
    }
}
