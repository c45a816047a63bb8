/*
 * Launches a flow chain as a detached async task and continues the synchronous flow at once,
 * taking OnFailed when no chain is connected.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Async;

[NodeCategory("Flow/Async")]
public class StartAsyncTask : ActionNode<FrooxEngineContext>
{
	public AsyncResumption TaskStart;

	public Continuation OnStarted;

	public Continuation OnFailed;

	protected override IOperation Run(FrooxEngineContext context)
	{
		if (TaskStart.Target == null)
		{
			return OnFailed.Target;
		}
		((ExtendedExecutionContext<FrooxEngineContext>)context).GetEventDispatcher(out ExecutionEventDispatcher<FrooxEngineContext> _);
		// The task runs on its own captured context, which outlives this call and inherits the
		// current execution depth. That context is handed back to the controller once the task
		// completes.
		FrooxEngineContext capturedContext = context.Controller.CaptureContextFrom(context);
		capturedContext.InheritExecutionDepthFrom(context);
		context.Group.StartAsyncTask(async delegate(ExecutionRuntime<FrooxEngineContext> runtime)
		{
			await runtime.ExecuteAsync(TaskStart.Target, capturedContext);
			capturedContext.Controller.ReturnContext(ref capturedContext);
		});
		return OnStarted.Target;
	}
}
