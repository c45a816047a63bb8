/*
 * Reads the User argument and asks that user for the focusable it currently has active focus on,
 * returning null when no user is supplied. The node is marked as continuously changing, so it is
 * re-read rather than cached.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Instancing;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using FrooxEngine;
using FrooxEngine.ProtoFlux;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction.Focusing;

[NodeCategory("Interaction/UI")]
[ContinuouslyChanging]
public class GetActiveFocus : ObjectFunctionNode<FrooxEngineContext, IFocusable>
{
    public ObjectArgument<User> User;
    protected override IFocusable Compute(FrooxEngineContext context)
    {
        var user = User.ReadObject(context);
        if (user == null)
            return null;
        return user.GetActiveFocus();
    }
}
