/*
 * Flow node that fires dynamic impulses without data through the shared helper, passing its
 * context so receivers on the same path run inside it.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Actions
{
    [NodeCategory("Flow")]
    public class DynamicImpulseTrigger : DynamicImpulseTriggerBase
    {
        protected override int Trigger(Slot hierarchy, string tag, bool excludeDisabled, FrooxEngineContext context)
        {
            return DynamicImpulseHelper.Singleton.TriggerDynamicImpulse(hierarchy, tag, excludeDisabled, context);
        }
    }
}
