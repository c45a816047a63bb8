/*
 * Outputs the connected user's active voice mode, re-evaluated continuously. A missing user yields
 * VoiceMode.Mute, because the enum output cannot carry null.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users/Info")]
[ContinuouslyChanging]
public class UserVoiceMode : ValueFunctionNode<FrooxEngineContext, VoiceMode>
{
	public ObjectArgument<User> User;

	protected override VoiceMode Compute(FrooxEngineContext context)
	{
		User user = ((ExecutionContext)context).ReadObject(User);
		return user?.ActiveVoiceMode ?? VoiceMode.Mute;
	}
}
