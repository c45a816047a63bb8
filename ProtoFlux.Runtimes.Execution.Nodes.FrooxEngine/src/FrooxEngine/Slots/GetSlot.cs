/*
 * Returns the slot the connected component is attached to, or null when no component is connected.
 * Unlike most slot nodes here, it is not marked continuously changing.
 */
using FrooxEngine.ProtoFlux;
using FrooxEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[NodeCategory("Slots")]
public class GetSlot : ObjectFunctionNode<FrooxEngineContext, Slot>
{
    public ObjectArgument<IComponent> Component;

    protected override Slot Compute(FrooxEngineContext context)
    {
        return Component.ReadObject(context)?.Slot;
    }
}
