/*
 * Looks up the object root of the connected slot, passing the OnlyExplicit flag straight to
 * Slot.GetObjectRoot. A missing slot returns null before the flag is even read.
 */
using FrooxEngine.ProtoFlux;
using FrooxEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;

[ContinuouslyChanging]
[NodeCategory("Slots")]
public class GetObjectRoot : ObjectFunctionNode<FrooxEngineContext, Slot>
{
    public ObjectArgument<Slot> Instance;

    public ValueArgument<bool> OnlyExplicit;

    protected override Slot Compute(FrooxEngineContext context)
    {
        Slot val = Instance.ReadObject(context);
        if (val == null)
        {
            return null;
        }
        return val.GetObjectRoot(OnlyExplicit.ReadValue(context));
    }
}
