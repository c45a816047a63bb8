/*
 * Outputs the world's local user space slot, read directly from the context's world and
 * re-evaluated continuously, and takes no inputs.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users")]
[ContinuouslyChanging]
public class LocalUserSpace : ObjectFunctionNode<FrooxEngineContext, Slot>
{
    protected override Slot Compute(FrooxEngineContext context)
    {
        return context.World.LocalUserSpace;
    }
}
