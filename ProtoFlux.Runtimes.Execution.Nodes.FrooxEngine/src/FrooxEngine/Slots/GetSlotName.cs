/*
 * Returns the name of the connected slot, or null when no slot is connected, so the output can be
 * null.
 */
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[NodeCategory("Slots/Info")]
public class GetSlotName : ObjectFunctionNode<FrooxEngineContext, string>
{
    public ObjectArgument<global::FrooxEngine.Slot> Instance;

    protected override string Compute(FrooxEngineContext context)
    {
        return Instance.ReadObject(context)?.Name;
    }
}
