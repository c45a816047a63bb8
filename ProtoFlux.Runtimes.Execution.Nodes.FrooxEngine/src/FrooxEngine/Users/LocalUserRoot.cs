/*
 * Outputs the local user's root, re-evaluated continuously. The null-conditional access returns
 * null instead of throwing when the world has no local user.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users")]
[ContinuouslyChanging]
public class LocalUserRoot : ObjectFunctionNode<FrooxEngineContext, UserRoot>
{
    protected override UserRoot Compute(FrooxEngineContext context)
    {
        return context.World.LocalUser?.Root;
    }
}
