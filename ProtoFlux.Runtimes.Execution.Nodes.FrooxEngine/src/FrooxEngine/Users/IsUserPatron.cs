/*
 * Reports the connected user's IsPatron flag, or false when no user is connected. This node is not
 * marked ContinuouslyChanging.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users/Status")]
public class IsUserPatron : ValueFunctionNode<FrooxEngineContext, bool>
{
	public ObjectArgument<User> User;

	protected override bool Compute(FrooxEngineContext context)
	{
		User user = ((ExecutionContext)context).ReadObject(User);
		return user?.IsPatron ?? false;
	}
}
