/*
 * Awaits the asynchronous Do action, then continues to Next; an exception from Do propagates and
 * skips the continuation.
 */
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

public abstract class AsyncActionFlowNode<C> : AsyncActionNode<C> where C : ExecutionContext
{
    public Continuation Next;

    protected abstract Task Do(C context);

    protected sealed override async Task<IOperation> RunAsync(C context)
    {
        await Do(context);
        return Next.Target;
    }
}
