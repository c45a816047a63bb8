/*
 * Outputs the slot of the connected user's root, re-evaluated continuously. It returns null when
 * the user or its root is missing.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users")]
[ContinuouslyChanging]
public class UserRootSlot : ObjectFunctionNode<FrooxEngineContext, Slot>
{
	public ObjectArgument<User> User;

	protected override Slot Compute(FrooxEngineContext context)
	{
		User user = ((ExecutionContext)context).ReadObject(User);
		return user?.Root?.Slot;
	}
}
