/*
 * Returns the connected slot's position among its parent's children. It gives -1 when no slot is
 * connected or the slot is the world root, so callers can test for -1.
 */
using FrooxEngine.ProtoFlux;
using FrooxEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[ContinuouslyChanging]
[NodeCategory("Slots")]
public class IndexOfChild : ValueFunctionNode<FrooxEngineContext, int>
{
    public ObjectArgument<Slot> Instance;

    protected override int Compute(FrooxEngineContext context)
    {
        Slot val = Instance.ReadObject(context);
        if (val == null || val.IsRootSlot)
        {
            return -1;
        }
        return val.ChildIndex;
    }
}
