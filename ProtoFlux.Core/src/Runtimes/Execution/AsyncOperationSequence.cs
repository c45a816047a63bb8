/*
 * Runs an asynchronous chain of operation handlers for an execution runtime. GetHandler maps each
 * kind of operation (node operations, dynamic list entries, async nodes, call exports and
 * continuation exports) to an async handler. ExecuteAsync then awaits the handlers in
 * operationSequence one after another on a shared context, and stops as soon as one yields no next
 * operation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution
{
    internal class AsyncOperationSequence<C> : OperationSequence<C, IAsyncOperation, AsyncExecutionOperationHandler<C>> where C : ExecutionContext
    {
        public override bool IsAsync => true;

        public AsyncOperationSequence(ExecutionRuntime<C> runtime, IAsyncOperation origin) : base(runtime, origin)
        {
        }

        protected override AsyncExecutionOperationHandler<C> GetHandler(IOperation operation)
        {
            switch (operation)
            {
                case AsyncOperation op:
                    var node = (IExecutionNode)op.OwnerNode;
                    // A passthrough operation gets a null handler here instead of an error.
                    if (node.IsOperationPassthrough(op.Index))
                        return null;
                    return node.GetAsyncOperationHandler<C>(op.Index);
                case AsyncOperationList.Operation op:
                    return ((IExecutionNode)op.OwnerNode).GetDynamicAsyncOperationHandler<C>(op.List.Index, op.Index);
                case MixedOperationList.Operation op:
                    // Mixed lists hold both sync and async entries, and only the async ones can be
                    // handled by this sequence.
                    if (!op.IsAsync)
                        throw new InvalidOperationException("Target list operation is sync, cannot get handler for AsyncOperationSequence");
                    return ((IExecutionNode)op.OwnerNode).GetDynamicAsyncOperationHandler<C>(op.List.Index, op.Index);
                case IExecutionAsyncOperationNode op:
                    return op.GetAsyncHandler<C>();
                case AsyncCallExport op:
                    return new AsyncCallExportWrapper<C>(op.Index).ExecuteAsync;
                case ContinuationExport op:
                    return new ContinuationExportWrapper<C>(op.Index).ExecuteAsync;
            }
            throw new ArgumentException("Could not extract handler from: " + operation);
        }

        public override async Task<IOperation?> ExecuteAsync(C context)
        {
            IOperation? result = null;
            foreach (var handler in operationSequence)
            {
                // Evaluated-node flags are cleared before a step whenever the runtime reports them
                // dirty, so nodes evaluated during an earlier step run again.
                if (Runtime.IsEvaluationDirty(context))
                    Runtime.ClearEvaluatedFlags(context);
                result = await handler(context);
                // A null result ends the chain early. Otherwise the last handler's result is
                // returned, and an empty sequence returns null.
                if (result is null) return null;
            }
            return result;
        }
    }
}
