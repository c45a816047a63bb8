/*
 * Scales a user root asynchronously, as an action node with two outgoing flows.
 */
using System.Threading.Tasks;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;

[NodeCategory("Users")]
public class SetUserScale : AsyncActionNode<FrooxEngineContext>
{
    public ObjectInput<UserRoot> UserRoot;

    [DefaultValue(1f)]
    public ValueInput<float> Scale;

    public ValueInput<float> AnimationTime;

    public AsyncCall OnScaleChangeStart;

    public Continuation OnAnimationFinished;

    protected override async Task<IOperation> RunAsync(FrooxEngineContext context)
    {
        // An unconnected UserRoot input falls back to the context's local user root.
        UserRoot userRoot = context.Evaluate(UserRoot, context.LocalUser.Root);
        // With no root to scale, returning null ends the flow, so neither OnScaleChangeStart nor
        // OnAnimationFinished runs.
        if (userRoot == null)
        {
            return null;
        }
        // The scale task starts before OnScaleChangeStart is awaited, so the start handlers run
        // while the animation is already in progress. Scale defaults to 1 and AnimationTime to 0.
        Task scaleTask = userRoot.SetUserScale(context.Evaluate(Scale, 1f), context.Evaluate(AnimationTime, 0f));
        await OnScaleChangeStart.ExecuteAsync(context);
        await scaleTask;
        // OnAnimationFinished continues only after the scale task has completed.
        return OnAnimationFinished.Target;
    }
}
