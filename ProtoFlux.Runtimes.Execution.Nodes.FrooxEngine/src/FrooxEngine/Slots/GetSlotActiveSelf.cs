/*
 * Reports the connected slot's own ActiveSelf flag, as opposed to the IsActive value read by
 * GetSlotActive. A missing slot reports false.
 */
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[NodeCategory("Slots/Info")]
public class GetSlotActiveSelf : ValueFunctionNode<FrooxEngineContext, bool>
{
    public ObjectArgument<global::FrooxEngine.Slot> Instance;

    protected override bool Compute(FrooxEngineContext context)
    {
        return Instance.ReadObject(context)?.ActiveSelf ?? false;
    }
}
