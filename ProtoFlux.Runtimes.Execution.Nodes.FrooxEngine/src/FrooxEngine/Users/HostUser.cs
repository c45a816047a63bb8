/*
 * Outputs the world's host user, read directly from the context's world, and takes no inputs.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users")]
public class HostUser : ObjectFunctionNode<FrooxEngineContext, User>
{
    protected override User Compute(FrooxEngineContext context)
    {
        return context.World.HostUser;
    }
}
