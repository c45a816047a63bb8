/*
 * Reports whether the connected slot is persistent. Comparing true against the nullable result
 * turns a missing slot into false.
 */
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[NodeCategory("Slots/Info")]
public class GetSlotPersistent : ValueFunctionNode<FrooxEngineContext, bool>
{
    public ObjectArgument<global::FrooxEngine.Slot> Instance;

    protected override bool Compute(FrooxEngineContext context)
    {
        return true == Instance.ReadObject(context)?.IsPersistent;
    }
}
