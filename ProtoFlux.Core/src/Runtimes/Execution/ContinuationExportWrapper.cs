/*
 * Handles a continuation export in sync or async form: when the base class's ShouldBeContinuation
 * check passes, it records its Index as the context's ImpulseExport and returns no next operation;
 * otherwise it throws.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution
{
    public class ContinuationExportWrapper<C> : ImpulseExportWrapper<C> where C : ExecutionContext
    {
        public ContinuationExportWrapper(int index) : base(index) { }

        public IOperation? Execute(C context)
        {
            if (ShouldBeContinuation(context))
            {
                context.ImpulseExport = Index;
            }
            else
            {
                throw new InvalidOperationException("Continuation export must be a continuation!");
            }
            return null;
        }

        public async Task<IOperation?> ExecuteAsync(C context)
        {
            return Execute(context);
        }
    }
}
