/*
 * Returns the root slot of the world the context belongs to. It takes no inputs.
 */
using FrooxEngine.ProtoFlux;
using FrooxEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[NodeCategory("Slots")]
public class RootSlot : ObjectFunctionNode<FrooxEngineContext, Slot>
{
    protected override Slot Compute(FrooxEngineContext context)
    {
        return context.World.RootSlot;
    }
}
