/*
 * Four avatar anchor nodes. Two are continuously recomputed checks: whether a user is anchored and
 * whether an anchor is occupied. The other two are actions that seat a user on a free anchor or
 * free an occupied anchor. Each action branches to OnFailure when a precondition fails. A null
 * input makes the checks return false and the actions fail.
 */
using Elements.Core;
using FrooxEngine;
using FrooxEngine.CommonAvatar;
using FrooxEngine.ProtoFlux;
using FrooxEngine.Undo;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Avatar.Anchors;

[NodeCategory("Avatars/Anchors")]
[ContinuouslyChanging]
public class IsUserAnchored: ValueFunctionNode<FrooxEngineContext, bool>
{
    public ObjectArgument<User> User;

    protected override bool Compute(FrooxEngineContext context)
    {
        // Only an unconnected User falls back to the local user; a connected input that yields
        // null returns false instead.
        if (User.Source is null)
        {
            var localUser = context.World.LocalUser;
            if (localUser is null)
                return false;
            return localUser.IsAnchored();
        }
        else
        {
            var userRef = User.ReadObject(context);
            if (userRef is null)
                return false;
            return userRef.IsAnchored();
        }
    }
}

[NodeCategory("Avatars/Anchors")]
[ContinuouslyChanging]
public class IsAnchorOccupied: ValueFunctionNode<FrooxEngineContext, bool>
{
    public ObjectArgument<IAvatarAnchor> Anchor;

    protected override bool Compute(FrooxEngineContext context)
    {
        var reference = Anchor.ReadObject(context);
        if (reference is null)
            return false;
        return reference.IsOccupied;
    }
}


[NodeCategory("Avatars/Anchors")]
public class AnchorUser : ActionNode<FrooxEngineContext>
{
    public ObjectInput<IAvatarAnchor> Anchor;
    public ObjectInput<User> User;
    public Continuation OnAnchored;
    public Continuation OnFailure;

    protected override IOperation Run(FrooxEngineContext context)
    {
        // The local user is given as the default for the User input; a null result still leads to
        // OnFailure.
        var user = User.Evaluate(context, context.World.LocalUser);
        if (user is null)
            return OnFailure.Target;
        
        var anchor = Anchor.Evaluate(context);
        // An anchor that is already occupied fails rather than replacing its current occupant.
        if (anchor is null || anchor.IsOccupied)
            return OnFailure.Target;
        
        anchor.Anchor(user);
        return OnAnchored.Target;
    }
}

[NodeCategory("Avatars/Anchors")]
public class ReleaseUser : ActionNode<FrooxEngineContext>
{
    public ObjectInput<IAvatarAnchor> Anchor;
    public Continuation OnReleased;
    public Continuation OnFailure;

    protected override IOperation Run(FrooxEngineContext context)
    {
        var anchor = Anchor.Evaluate(context);
        // Releasing requires an occupied anchor, so an empty anchor goes to OnFailure.
        if (anchor is null || !anchor.IsOccupied)
            return OnFailure.Target;
        
        anchor.Release();
        return OnReleased.Target;
    }
}
