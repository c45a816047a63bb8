/*
 * Reports whether the connected slot is active, reading IsActive rather than the slot's own
 * ActiveSelf flag. A missing slot reports false.
 */
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[NodeCategory("Slots/Info")]
public class GetSlotActive : ValueFunctionNode<FrooxEngineContext, bool>
{
    public ObjectArgument<global::FrooxEngine.Slot> Instance;

    protected override bool Compute(FrooxEngineContext context)
    {
        return Instance.ReadObject(context)?.IsActive ?? false;
    }
}
