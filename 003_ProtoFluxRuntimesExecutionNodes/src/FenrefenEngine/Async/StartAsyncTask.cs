using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Async;

/// <summary>
/// Starts TaskStart as a separate async task in the group and then continues right away through
/// OnStarted. It does not wait for the task to finish.
/// </summary>
[NodeCategory("Flow/Async")]
public class StartAsyncTask : ActionNode<FenrefenEngineContext>
{
	public AsyncResumption TaskStart;

	public Continuation OnStarted;

	public Continuation OnFailed;

	protected override IOperation Run(FenrefenEngineContext context)
	{
		// With no TaskStart target there is nothing to start, so the flow goes out through
		// OnFailed.
		if (TaskStart.Target == null)
		{
			return OnFailed.Target;
		}
		((ExtendedExecutionContext<FenrefenEngineContext>)context).GetEventDispatcher(out ExecutionEventDispatcher<FenrefenEngineContext> _);
		// The task gets its own captured context, because the caller's context does not stay valid
		// after Run returns. The captured context keeps the caller's execution depth.
		FenrefenEngineContext capturedContext = context.Controller.CaptureContextFrom(context);
		capturedContext.InheritExecutionDepthFrom(context);
		context.Group.StartAsyncTask(async delegate(ExecutionRuntime<FenrefenEngineContext> runtime)
		{
			await runtime.ExecuteAsyncResumption(TaskStart, capturedContext);
			// The captured context goes back to its controller only after the resumption has
			// finished.
			capturedContext.Controller.ReturnContext(ref capturedContext);
		});
		return OnStarted.Target;
	}
}
