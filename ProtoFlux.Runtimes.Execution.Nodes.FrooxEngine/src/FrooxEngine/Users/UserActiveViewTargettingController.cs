/*
 * Outputs the view-targetting controller currently active on the connected user's screen,
 * re-evaluated continuously.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users/Info")]
[ContinuouslyChanging]
public class UserActiveViewTargettingController : ObjectFunctionNode<FrooxEngineContext, IViewTargettingController>
{
    public ObjectArgument<User> User;

    protected override IViewTargettingController Compute(FrooxEngineContext context)
    {
        User user = ((ExecutionContext)context).ReadObject(User);
        // A missing user or a user with VR active gives null, so a result is looked up only for
        // users outside VR.
        if (user == null || user.VR_Active)
        {
            return null;
        }
        // The lookup also yields null if ScreenControllerHelper finds no screen for the user.
        return ScreenControllerHelper.GetScreen(user)?.ActiveTargetting.Target;
    }
}
