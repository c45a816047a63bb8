/*
 * Abstract flow action that reads the target slot, tag and ExcludeDisabled inputs. It passes them
 * to a subclass's Trigger and writes the returned receiver count to TriggeredCount.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Actions
{
    public abstract class DynamicImpulseTriggerBase : ActionBreakableFlowNode<FrooxEngineContext>
    {
        public ObjectInput<string> Tag;

        public ObjectInput<Slot> TargetHierarchy;

        public ValueInput<bool> ExcludeDisabled;

        public readonly ValueOutput<int> TriggeredCount;

        protected abstract int Trigger(Slot hierarchy, string tag, bool excludeDisabled, FrooxEngineContext context);

        protected override bool Do(FrooxEngineContext context)
        {
            Slot slot = ExecutionContextExtensions.Evaluate<Slot>(this.TargetHierarchy, context, null);
            // A missing or removed slot stops here: nothing is fired and TriggeredCount is not
            // written.
            if (slot == null || slot.IsRemoved)
            {
                return false;
            }

            // A null tag is passed on unchanged and matches only receivers whose Tag is null.
            string tag = ExecutionContextExtensions.Evaluate<string>(this.Tag, context, null);
            // Defaults to false, so disabled receivers are included unless the input says
            // otherwise.
            bool excludeDisabled = ExecutionContextExtensions.Evaluate<bool>(this.ExcludeDisabled, context, false);
            int value = this.Trigger(slot, tag, excludeDisabled, context);
            ExecutionContextExtensions.Write<int>(this.TriggeredCount, value, context);
            return true;
        }

        protected DynamicImpulseTriggerBase()
        {
            this.TriggeredCount = new ValueOutput<int>(this);
        }
    }
}
