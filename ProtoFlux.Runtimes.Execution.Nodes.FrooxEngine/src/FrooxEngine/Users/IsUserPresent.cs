/*
 * Reports whether the connected user is present, re-evaluated continuously. A missing user yields
 * false, since the bool output cannot carry null.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users/Status")]
[ContinuouslyChanging]
public class IsUserPresent : ValueFunctionNode<FrooxEngineContext, bool>
{
    public ObjectArgument<User> User;

    protected override bool Compute(FrooxEngineContext context)
    {
        User user = ((ExecutionContext)context).ReadObject(User);
        return user?.IsPresent ?? false;
    }
}
