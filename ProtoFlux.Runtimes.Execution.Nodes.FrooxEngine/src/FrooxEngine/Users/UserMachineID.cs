/*
 * Outputs the connected user's MachineID string, or null when no user is connected. This node is
 * not marked ContinuouslyChanging.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users")]
public class UserMachineID : ObjectFunctionNode<FrooxEngineContext, string>
{
	public ObjectArgument<User> User;

	protected override string Compute(FrooxEngineContext context)
	{
		User user = ((ExecutionContext)context).ReadObject(User);
		return user?.MachineID;
	}
}
