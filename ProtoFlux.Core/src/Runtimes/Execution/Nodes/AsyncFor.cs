/*
 * Runs a counted asynchronous loop. It reads Count and Reverse once, awaits LoopStart, then awaits
 * LoopIteration once per index while publishing that index on Iteration, and finally returns
 * LoopEnd's target as the continuation. Each pass checks the context's abort flag first, so a long
 * loop can be stopped between awaited steps.
 */
using System;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Flow/Async")]
[NodeName("Async For")]
public class AsyncFor : AsyncActionNode<ExecutionContext>
{
  public ValueInput<int> Count = default!;
  public ValueInput<bool> Reverse = default!;

  public AsyncCall LoopStart = default!;
  public AsyncCall LoopIteration = default!;
  public Continuation LoopEnd = default!;

  public readonly ValueOutput<int> Iteration;

  public AsyncFor()
  {
    this.Iteration = new ValueOutput<int>(this);
  }

  public override bool CanBeEvaluated => false;

  protected async override System.Threading.Tasks.Task<IOperation?> RunAsync(ExecutionContext context)
  {
    // Inputs are evaluated once, before LoopStart, so nothing the iteration body does can change
    // the number of passes.
    int _count = this.Count.Evaluate(context);
    bool _reverse = this.Reverse.Evaluate(context);

    await this.LoopStart.ExecuteAsync(context);
    // A zero or negative count skips both loops, so only LoopStart runs before the node continues
    // at LoopEnd.
    if (_count > 0)
    {
      if (_reverse)
      {
        // Reverse walks from Count-1 down to 0. For Count 3 it writes 2, 1, 0, so Iteration
        // already ends at 0 without a reset.
        for (int i = _count - 1; i >= 0; i--)
        {
          if (context.AbortExecution)
            throw new ExecutionAbortedException(this.Runtime, this, this.LoopIteration.Target, true);

          this.Iteration.Write(i, context);
          await this.LoopIteration.ExecuteAsync(context);
        }
      }
      else
      {
        for (int i = 0; i < _count; i++)
        {
          if (context.AbortExecution)
            throw new ExecutionAbortedException(this.Runtime, this, this.LoopIteration.Target, true);

          this.Iteration.Write(i, context);
          await this.LoopIteration.ExecuteAsync(context);
        }
        // Resets Iteration to 0 after a forward pass, so both directions leave the output at 0.
        this.Iteration.Write(0, context);
      }
    }

    return this.LoopEnd.Target;
  }
}
