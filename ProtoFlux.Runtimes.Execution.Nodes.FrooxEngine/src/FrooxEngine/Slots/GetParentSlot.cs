/*
 * Returns the parent of the connected slot. The null-conditional read turns a missing slot into
 * null instead of throwing.
 */
using FrooxEngine.ProtoFlux;
using FrooxEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[ContinuouslyChanging]
[NodeCategory("Slots")]
public class GetParentSlot : ObjectFunctionNode<FrooxEngineContext, Slot>
{
    public ObjectArgument<Slot> Instance;

    protected override Slot Compute(FrooxEngineContext context)
    {
        return Instance.ReadObject(context)?.Parent;
    }
}
