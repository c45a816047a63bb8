/*
 * Reports the ShouldVoiceBeActive output of the ViewReferenceController registered on the
 * connected user's root, re-evaluated continuously.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users/Info")]
[ContinuouslyChanging]
public class UserViewVoiceActive : ValueFunctionNode<FrooxEngineContext, bool>
{
    public ObjectArgument<User> User;

    protected override bool Compute(FrooxEngineContext context)
    {
        RawOutput<bool> shouldVoiceBeActive = ((ExecutionContext)context).ReadObject(User)?.Root?.GetRegisteredComponent<ViewReferenceController>()?.ShouldVoiceBeActive;
        // A missing user, root or controller leaves the chain null. That case returns false before
        // the cast, which converts the RawOutput to bool.
        if (shouldVoiceBeActive == null)
        {
            return false;
        }
        return (bool)shouldVoiceBeActive;
    }
}
