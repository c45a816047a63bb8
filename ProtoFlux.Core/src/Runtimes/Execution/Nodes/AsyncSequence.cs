/*
 * Runs a list of asynchronous calls in order, awaiting all but the last and returning the last
 * call's target as the continuation.
 */
using System;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Flow/Async")]
[NodeName("Async Sequence")]
public class AsyncSequence : AsyncActionNode<ExecutionContext>
{
  public readonly AsyncCallList Calls;

  public AsyncSequence()
  {
    Calls = new AsyncCallList();
  }

  protected async override System.Threading.Tasks.Task<IOperation?> RunAsync(ExecutionContext context)
  {
    // With no calls the node yields no continuation.
    if (this.Calls.Count == 0)
      return null;

    // With three calls, calls 0 and 1 are awaited and call 2's target is returned rather than
    // awaited.
    for (int i = 0; i < this.Calls.Count - 1; i++)
      await this.Calls.GetImpulse(i).ExecuteAsync(context);
    return Calls.GetImpulseTarget(this.Calls.Count - 1);
  }
}
