/*
 * Flow node that fires a dynamic impulse carrying an unmanaged value of type T to matching
 * receivers under the target slot.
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
    public class DynamicImpulseTriggerWithValue<T> : DynamicImpulseTriggerBase where T : unmanaged
    {
        public ValueInput<T> Value;

        protected override int Trigger(Slot hierarchy, string tag, bool excludeDisabled, FrooxEngineContext context)
        {
            T value = ExecutionContextExtensions.Evaluate<T>(this.Value, context, default(T));
            // T is already constrained to unmanaged, so the value route is called directly without
            // reflection; only DynamicImpulseReceiverWithValue<T> proxies with this exact T match.
            return DynamicImpulseHelper.TriggerDynamicImpulseWithValue<T>(hierarchy, tag, excludeDisabled, value, context);
        }
    }
}
