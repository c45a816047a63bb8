/*
 * Outputs the slot of the local user's root, re-evaluated continuously. It returns null when
 * either the local user or its root is missing.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users")]
[ContinuouslyChanging]
public class LocalUserSlot : ObjectFunctionNode<FrooxEngineContext, Slot>
{
    protected override Slot Compute(FrooxEngineContext context)
    {
        return context.World.LocalUser?.Root?.Slot;
    }
}
