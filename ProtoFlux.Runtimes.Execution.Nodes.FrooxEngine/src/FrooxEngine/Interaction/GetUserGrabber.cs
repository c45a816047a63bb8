/*
 * Finds the grabber on a user's root whose body node equals the Node input, using the local user
 * when the User input is left unconnected.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Renderite.Shared;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction;

[NodeCategory("Interaction/Grabbable")]
public class GetUserGrabber : ObjectFunctionNode<FrooxEngineContext, Grabber>
{
    public ObjectArgument<User> User;
    public ValueArgument<BodyNode> Node;

    protected override Grabber Compute(FrooxEngineContext context)
    {
        var user = User.Evaluate(context);
        if (user is null)
        {
            // A connected input that yields null returns null instead of falling back to the local
            // user.
            if (User.Source is not null) return null;
            user = context.LocalUser;
        }

        var node = Node.Evaluate(context);

        return user.Root?.GetRegisteredComponent<Grabber>(g => g.CorrespondingBodyNode.Value == node);
    }
}
