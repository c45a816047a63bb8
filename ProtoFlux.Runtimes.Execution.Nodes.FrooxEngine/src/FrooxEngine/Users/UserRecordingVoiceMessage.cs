/*
 * Reports whether the connected user is recording a voice message, re-evaluated continuously. A
 * missing user yields false, since the bool output cannot carry null.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users/Info")]
[ContinuouslyChanging]
public class UserRecordingVoiceMessage : ValueFunctionNode<FrooxEngineContext, bool>
{
	public ObjectArgument<User> User;

	protected override bool Compute(FrooxEngineContext context)
	{
		User user = ((ExecutionContext)context).ReadObject(User);
		return user?.RecordingVoiceMessage ?? false;
	}
}
