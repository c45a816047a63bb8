/*
 * Checks whether the connected slot's tag equals the given tag. A missing slot always gives false.
 */
using FrooxEngine.ProtoFlux;
using FrooxEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[NodeCategory("Slots/Info")]
public class HasTag : ValueFunctionNode<FrooxEngineContext, bool>
{
    public ObjectArgument<Slot> Instance;

    public ObjectArgument<string> Tag;

    protected override bool Compute(FrooxEngineContext context)
    {
        Slot target = Instance.ReadObject(context);
        if (target == null)
        {
            return false;
        }
        string tag = Tag.ReadObject(context);
        // Null and empty are treated as the same tag: an empty or null query matches a slot whose
        // tag is null or empty.
        if (string.IsNullOrEmpty(tag))
        {
            return string.IsNullOrEmpty(target.Tag);
        }
        return target.Tag == tag;
    }
}
