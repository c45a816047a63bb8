/*
 * Outputs the connected user's username with format tags sanitized by StringParsingHelper,
 * re-evaluated continuously. The sanitizer is reached only with a non-null name.
 */
using Elements.Assets;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users")]
[ContinuouslyChanging]
public class SanitizedUserUsername : ObjectFunctionNode<FrooxEngineContext, string>
{
    public ObjectArgument<User> User;

    protected override string Compute(FrooxEngineContext context)
    {
        User user = ((ExecutionContext)context).ReadObject(User);
        // Both a missing user and a missing username return null.
        if (user == null)
        {
            return null;
        }
        string userName = user.UserName;
        // Checking here keeps a null name from ever being passed to SanitizeFormatTags.
        if (userName == null)
        {
            return null;
        }
        return StringParsingHelper.SanitizeFormatTags(userName);
    }
}
