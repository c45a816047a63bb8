/*
 * Returns the list of child slots of the connected slot, re-read on every evaluation because the
 * node is marked as continuously changing.
 */
using FrooxEngine.ProtoFlux;
using FrooxEngine;
using System.Collections.Generic;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[ContinuouslyChanging]
[NodeCategory("Slots")]
public class Children : ObjectFunctionNode<FrooxEngineContext, IReadOnlyList<Slot>>
{
    public ObjectArgument<Slot> Instance;

    protected override IReadOnlyList<Slot> Compute(FrooxEngineContext context)
    {
        Slot val = Instance.ReadObject(context);
        if (val == null)
        {
            // A missing slot yields null, not an empty list.
            return null;
        }
        return val.Children;
    }
}
