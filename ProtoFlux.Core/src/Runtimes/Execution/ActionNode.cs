/*
 * Base for flow-only nodes: Run is exposed as the operation handler, and evaluating the node for a
 * data value throws.
 */
using System;

namespace ProtoFlux.Runtimes.Execution;

public abstract class ActionNode<C> : ExecutionNode<C>, IExecutionOperationNode where C : ExecutionContext
{
    protected abstract IOperation Run(C context);
    
    public Node OwnerNode => this;

    public ExecutionOperationHandler<C> Handler => Run;

    public override bool CanBeEvaluated => false;

    public override void Evaluate(C context) => throw new NotSupportedException("Evaluation is not supported for action nodes.");

    /// <summary>
    /// The cast through object succeeds only when the delegate built for C is assignable to the one
    /// for T, such as when T is C.
    /// </summary>
    public virtual ExecutionOperationHandler<T> GetHandler<T>() where T : ExecutionContext => (ExecutionOperationHandler<T>)(object)new ExecutionOperationHandler<C>(Run);
}
