/*
 * Returns how many children the connected slot has. A missing slot counts as zero rather than
 * null, so the int output always has a value.
 */
using FrooxEngine.ProtoFlux;
using FrooxEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[ContinuouslyChanging]
[NodeCategory("Slots")]
public class ChildrenCount : ValueFunctionNode<FrooxEngineContext, int>
{
    public ObjectArgument<Slot> Instance;

    protected override int Compute(FrooxEngineContext context)
    {
        return Instance.ReadObject(context)?.ChildrenCount ?? 0;
    }
}
