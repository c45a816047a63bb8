/*
 * Returns the child slot at a given index of the connected slot, or null.
 */
using FrooxEngine.ProtoFlux;
using FrooxEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[ContinuouslyChanging]
[NodeCategory("Slots")]
public class GetChild : ObjectFunctionNode<FrooxEngineContext, Slot>
{
    public ObjectArgument<Slot> Instance;

    public ValueArgument<int> ChildIndex;

    protected override Slot Compute(FrooxEngineContext context)
    {
        Slot val = Instance.ReadObject(context);
        if (val == null)
        {
            return null;
        }
        int index = ChildIndex.ReadValue(context);
        // Bounds check against the current child count. With three children, indices 0 to 2
        // resolve, while -1 or 3 return null instead of indexing out of range.
        if (index < 0 || index >= val.ChildrenCount)
        {
            return null;
        }
        return val[index];
    }
}
