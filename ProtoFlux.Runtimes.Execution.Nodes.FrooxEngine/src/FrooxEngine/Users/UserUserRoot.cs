/*
 * Outputs the connected user's root, re-evaluated continuously. The null-conditional access
 * returns null instead of throwing when no user is connected.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users")]
[ContinuouslyChanging]
public class UserUserRoot : ObjectFunctionNode<FrooxEngineContext, UserRoot>
{
	public ObjectArgument<User> User;

	protected override UserRoot Compute(FrooxEngineContext context)
	{
		User user = ((ExecutionContext)context).ReadObject(User);
		return user?.Root;
	}
}
