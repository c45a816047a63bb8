/*
 * Reports the IsVisualReferenceActive flag of the ViewReferenceController registered on the
 * connected user's root, re-evaluated continuously.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users/Info")]
[ContinuouslyChanging]
public class UserViewReferenceActive : ValueFunctionNode<FrooxEngineContext, bool>
{
    public ObjectArgument<User> User;

    protected override bool Compute(FrooxEngineContext context)
    {
        bool? isVisualReferenceActive = ((ExecutionContext)context).ReadObject(User)?.Root?.GetRegisteredComponent<ViewReferenceController>()?.IsVisualReferenceActive;
        // GetValueOrDefault turns a null anywhere along the chain (no user, no root, or no
        // registered controller) into false.
        return isVisualReferenceActive.GetValueOrDefault();
    }
}
