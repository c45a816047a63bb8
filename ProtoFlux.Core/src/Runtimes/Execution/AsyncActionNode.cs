/*
 * Asynchronous counterpart of the action node base: RunAsync becomes the operation handler, and
 * data evaluation always throws NotSupportedException.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

public abstract class AsyncActionNode<C> : ExecutionNode<C>, IExecutionAsyncOperationNode where C : ExecutionContext
{
    protected abstract Task<IOperation> RunAsync(C context);
    
    public Node OwnerNode => this;

    public override bool CanBeEvaluated => false;

    public override void Evaluate(C context) => throw new NotSupportedException("Evaluation is not supported for action nodes.");

    /// <summary>
    /// The cast through object fails at run time unless the handler built for C is assignable to
    /// the one for T.
    /// </summary>
    public virtual AsyncExecutionOperationHandler<T> GetAsyncHandler<T>() where T : ExecutionContext => (AsyncExecutionOperationHandler<T>)(object)new AsyncExecutionOperationHandler<C>(RunAsync);
}
