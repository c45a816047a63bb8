/*
 * Runs a synchronous action and continues to Next only when Do returns true; false returns null
 * and ends the flow here.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

public abstract class ActionBreakableFlowNode<C> : ActionNode<C> where C : ExecutionContext
{
    public Continuation Next;

    protected abstract bool Do(C context);

    protected sealed override IOperation Run(C context)
    {
        bool result = Do(context);
        return result ? Next.Target : null;
    }
}
