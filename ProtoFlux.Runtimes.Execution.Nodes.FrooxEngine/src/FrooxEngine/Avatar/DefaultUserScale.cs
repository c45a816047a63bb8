/*
 * Reports a user's default avatar scale, using AvatarManagerHelper. There are two overloads under
 * one overload name: one takes a User and one takes a UserRoot.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using Elements.Core;
using FrooxEngine.CommonAvatar;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Avatar;

[NodeCategory("Avatars")]
[NodeOverload("Engine.Avatars.DefaultUserScale")]
public class DefaultUserScale : ValueFunctionNode<FrooxEngineContext, float>
{
	public ObjectArgument<User> User;

	protected override float Compute(FrooxEngineContext context)
	{
		User user = User.Evaluate(context);
		// A missing user gives 0, not a default scale, so callers can tell this case apart from a
		// real scale.
		if (user is null)
			return 0;

		return AvatarManagerHelper.GetDefaultScale(user);
	}
}

[NodeCategory("Avatars")]
[NodeOverload("Engine.Avatars.DefaultUserScale")]
public class DefaultUserRootScale : ValueFunctionNode<FrooxEngineContext, float>
{
	public ObjectArgument<UserRoot> User;

	protected override float Compute(FrooxEngineContext context)
	{
		UserRoot user = User.Evaluate(context);
		if (user is null)
			return 0;

		return AvatarManagerHelper.GetDefaultScale(user);
	}
}
