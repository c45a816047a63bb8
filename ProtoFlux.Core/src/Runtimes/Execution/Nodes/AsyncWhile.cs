/*
 * Awaits LoopStart once, then keeps re-evaluating Condition and awaiting LoopIteration while it
 * holds, and continues at LoopEnd once it turns false.
 */
using System;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Flow/Async")]
[NodeName("Async While")]
public class AsyncWhile : AsyncActionNode<ExecutionContext>
{
  public ValueInput<bool> Condition = default!;

  public AsyncCall LoopStart = default!;
  public AsyncCall LoopIteration = default!;
  public Continuation LoopEnd = default!;

  protected async override System.Threading.Tasks.Task<IOperation?> RunAsync(ExecutionContext context)
  {
    await this.LoopStart.ExecuteAsync(context);
    // Condition is evaluated before every pass, so a condition that is false on entry runs no
    // iterations. The abort check is what stops a condition that never turns false.
    while (this.Condition.Evaluate(context))
    {
      if (context.AbortExecution)
        throw new ExecutionAbortedException(this.Runtime, this, this.LoopIteration.Target, true);
      await this.LoopIteration.ExecuteAsync(context);
    }

    return this.LoopEnd.Target;
  }
}
