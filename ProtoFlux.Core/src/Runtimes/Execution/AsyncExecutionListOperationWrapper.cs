using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// Wraps execution list operations because of reference type limitations on the continuation structs
/// </summary>
internal class AsyncExecutionListOperationWrapper<C> where C : ExecutionContext
{
    /// <summary>
    /// List index bound at creation, so one handler method serves every entry.
    /// </summary>
    public int Index { get; private set; }
    public AsyncExecutionListOperationHandler<C> Handler { get; private set; }

    public AsyncExecutionListOperationWrapper(AsyncExecutionListOperationHandler<C> handler, int index)
    {
        Handler = handler;
        Index = index;
    }

    public Task<IOperation> ExecuteAsync(C context)
    {
        return Handler(context, Index);
    }
}
