/*
 * Turns one operation into a list of delegates and runs them in order against an execution
 * context, each returning the operation that the flow continues with. The base constructor
 * resolves the origin's handler through the abstract GetHandler. That call dispatches to the
 * subclass override before the subclass constructor body has run. The synchronous variant maps
 * each kind of operation to its node's handler or to an export wrapper. Its asynchronous entry
 * only wraps the synchronous result in a completed task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// The handlers that run an operation; running them gives the operation the flow continues with.
/// </summary>
internal abstract class OperationSequence<C, TOp, THandler> where C : ExecutionContext where TOp : IOperation where THandler : Delegate
{
    public ExecutionRuntime<C> Runtime { get; }
    public TOp Origin { get; }
    protected readonly List<THandler> operationSequence = new();

    public abstract bool IsAsync { get; }

    protected OperationSequence(ExecutionRuntime<C> runtime, TOp origin)
    {
        Runtime = runtime;
        Origin = origin;
        // A null handler, as returned for a passthrough operation, leaves the list empty, and
        // Execute then returns null.
        var handler = GetHandler(origin);
        if (handler != null)
            operationSequence.Add(handler);
    }

    protected abstract THandler GetHandler(IOperation operation);

    public abstract Task<IOperation?> ExecuteAsync(C context);
}

/// <summary>
/// Runs synchronous operations: each step returns the operation to continue with.
/// </summary>
internal class SyncOperationSequence<C> : OperationSequence<C, ISyncOperation, ExecutionOperationHandler<C>> where C : ExecutionContext
{
    public override bool IsAsync => false;

    public SyncOperationSequence(ExecutionRuntime<C> runtime, ISyncOperation origin) : base(runtime, origin)
    {
    }

    protected override ExecutionOperationHandler<C> GetHandler(IOperation operation)
    {
        switch (operation)
        {
            case Operation op:
                var node = (IExecutionNode)op.OwnerNode;
                // A passthrough operation has no handler of its own, so null tells the constructor
                // to add nothing.
                if (node.IsOperationPassthrough(op.Index))
                    return null!;
                return node.GetOperationHandler<C>(op.Index);
            case SyncOperationList.Operation op:
                return ((IExecutionNode)op.OwnerNode).GetDynamicOperationHandler<C>(op.List.Index, op.Index);
            case MixedOperationList.Operation op:
                // Mixed lists can hold async entries, and a synchronous delegate cannot run those,
                // so they are rejected here instead of being wrapped.
                if (op.IsAsync)
                    throw new InvalidOperationException("Target list operation is async, cannot get handler for SyncOperationSequence");
                return ((IExecutionNode)op.OwnerNode).GetDynamicOperationHandler<C>(op.List.Index, op.Index);
            case IExecutionOperationNode op:
                return op.GetHandler<C>();
            // Call exports and continuation exports both become a new ContinuationExportWrapper
            // for the export's index, bound to its Execute method.
            case CallExport op:
                return new ContinuationExportWrapper<C>(op.Index).Execute;
            case ContinuationExport op:
                return new ContinuationExportWrapper<C>(op.Index).Execute;
        }
        // Any operation type not matched above ends here with an ArgumentException naming the
        // operation.
        throw new ArgumentException("Could not extract handler from: " + operation);
    }

    public IOperation? Execute(C context)
    {
        IOperation? result = null;
        foreach (var handler in operationSequence)
        {
            // When the runtime reports the context's evaluation as dirty, its evaluated flags are
            // cleared before each handler, so the handler does not reuse results computed before
            // the change.
            if (Runtime.IsEvaluationDirty(context))
                Runtime.ClearEvaluatedFlags(context);
            result = handler(context);
            // A null result ends the flow at once; otherwise the last handler's result is
            // returned.
            if (result is null)
                return null;
        }
        return result;
    }

    /// <summary>
    /// Runs synchronously; the returned task is already completed.
    /// </summary>
    public override Task<IOperation?> ExecuteAsync(C context) => Task.FromResult(Execute(context));
}

/// <summary>
/// Base of the wrappers that run impulse exports.
/// </summary>
public abstract class ImpulseExportWrapper<C> where C : ExecutionContext
{
    public int Index { get; }

    protected ImpulseExportWrapper(int index)
    {
        Index = index;
    }

    /// <summary>
    /// True when the export was reached as a continuation of the running flow, not called.
    /// </summary>
    protected bool ShouldBeContinuation(C context) => context.ReachedByContinuation;
}
