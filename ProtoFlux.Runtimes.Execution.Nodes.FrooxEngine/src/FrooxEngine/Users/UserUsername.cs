/*
 * Outputs the connected user's raw username, with no sanitizing, re-evaluated continuously. It
 * returns null when no user is connected.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users")]
[ContinuouslyChanging]
public class UserUsername : ObjectFunctionNode<FrooxEngineContext, string>
{
	public ObjectArgument<User> User;

	protected override string Compute(FrooxEngineContext context)
	{
		User user = ((ExecutionContext)context).ReadObject(User);
		return user?.UserName;
	}
}
