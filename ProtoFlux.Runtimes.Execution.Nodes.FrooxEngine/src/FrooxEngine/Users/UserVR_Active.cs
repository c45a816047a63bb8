/*
 * Reports whether the connected user has VR active, re-evaluated continuously. The node is
 * displayed as "User VR Active", and a missing user yields false.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeName("User VR Active", false)]
[NodeCategory("Users/Info")]
[ContinuouslyChanging]
public class UserVR_Active : ValueFunctionNode<FrooxEngineContext, bool>
{
	public ObjectArgument<User> User;

	protected override bool Compute(FrooxEngineContext context)
	{
		User user = ((ExecutionContext)context).ReadObject(User);
		return user?.VR_Active ?? false;
	}
}
