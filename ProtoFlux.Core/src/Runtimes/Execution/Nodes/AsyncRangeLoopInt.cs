/*
 * Counts from Start to End inclusive in steps of StepSize, awaiting LoopIteration for each value
 * written to Current, and then continues at LoopEnd. The direction comes from comparing Start and
 * End, so StepSize acts as a positive magnitude. The loop stops once the next value would pass
 * End.
 */
using System;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Flow/Async")]
[NodeName("Async Range Loop")]
[NodeOverload("Core.AsyncRangeLoop")]
public class AsyncRangeLoopInt : AsyncActionNode<ExecutionContext>
{
  public ValueInput<int> Start = default!;
  public ValueInput<int> End = default!;

  [DefaultValue(1)]
  public ValueInput<int> StepSize = default!;

  public AsyncCall LoopStart = default!;
  public AsyncCall LoopIteration = default!;
  public Continuation LoopEnd = default!;

  public readonly ValueOutput<int> Current;

  public AsyncRangeLoopInt() : base()
  {
    this.Current = new ValueOutput<int>(this);
  }

  public override bool CanBeEvaluated => false;

  protected async override System.Threading.Tasks.Task<IOperation?> RunAsync(ExecutionContext context)
  {
    int _start = this.Start.Evaluate(context);
    int _end = this.End.Evaluate(context);
    int _stepSize = this.StepSize.Evaluate(context);

    await this.LoopStart.ExecuteAsync(context);
    // A step of zero or less runs no iterations, which also rules out a loop that never advances.
    if (_stepSize > 0)
    {
      // When Start <= End the loop counts up: Start 2, End 8, step 3 yields 2, 5, 8, and End 7
      // yields only 2 and 5. Otherwise it counts down: Start 5, End 1, step 2 yields 5, 3, 1.
      if (_start <= _end)
      {
        // Forward loop
        for (int current = _start; current <= _end; current += _stepSize)
        {
          // Abort is checked before each value is published to Current.
          if (context.AbortExecution)
            throw new ExecutionAbortedException(this.Runtime, this, this.LoopIteration.Target, true);
          this.Current.Write(current, context);
          await this.LoopIteration.ExecuteAsync(context);
        }
      }
      else
      {
        // Reverse loop
        for (int current = _start; current >= _end; current -= _stepSize)
        {
          if (context.AbortExecution)
            throw new ExecutionAbortedException(this.Runtime, this, this.LoopIteration.Target, true);
          this.Current.Write(current, context);
          await this.LoopIteration.ExecuteAsync(context);
        }
      }
    }

    return this.LoopEnd.Target;
  }
}
