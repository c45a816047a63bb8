/*
 * Fires the impulse export at Index either by recording it on the context as a continuation or by
 * awaiting it directly; both paths return null.
 */
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

public class AsyncCallExportWrapper<C> : ImpulseExportWrapper<C> where C : ExecutionContext
{
    public AsyncCallExportWrapper(int index) : base(index)
    {
    }
    
    public async Task<IOperation> ExecuteAsync(C context)
    {
        if (ShouldBeContinuation(context))
        {
            context.ImpulseExport = Index;
        }
        else
        {
            await context.InvokeAsyncImpulseExport(Index);
        }

        return null;
    }
}
