/*
 * Outputs the connected user's primary hand, re-evaluated continuously. A missing user yields
 * Chirality.Left, because the enum output cannot carry null and a definite hand must be returned.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Renderite.Shared;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users/Info")]
[ContinuouslyChanging]
public class UserPrimaryHand : ValueFunctionNode<FrooxEngineContext, Chirality>
{
    public ObjectArgument<User> User;

    protected override Chirality Compute(FrooxEngineContext context)
    {
        User user = ((ExecutionContext)context).ReadObject(User);
        return user?.Primaryhand ?? Chirality.Left;
    }
}
