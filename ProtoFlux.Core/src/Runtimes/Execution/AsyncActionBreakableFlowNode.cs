/*
 * Awaits an asynchronous action and continues to Next only when it yields true; false returns null
 * and ends the flow.
 */
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

public abstract class AsyncActionBreakableFlowNode<C> : AsyncActionNode<C> where C : ExecutionContext
{
    public Continuation Next;

    protected abstract Task<bool> Do(C context);

    protected sealed override async Task<IOperation> RunAsync(C context)
    {
        bool result = await Do(context);
        return result ? Next.Target : null;
    }
}
