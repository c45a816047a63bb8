/*
 * Runs a synchronous action through Do and then always continues to the target of the Next
 * continuation.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

public abstract class ActionFlowNode<C> : ActionNode<C> where C : ExecutionContext
{
    public Continuation Next;

    protected abstract void Do(C context);

    protected sealed override IOperation Run(C context)
    {
        Do(context);
        return Next.Target;
    }
}
