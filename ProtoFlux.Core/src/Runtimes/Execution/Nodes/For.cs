/*
 * Runs a counted loop synchronously. Count and Reverse are read once, LoopStart runs,
 * LoopIteration runs once per index with that index on Iteration, and LoopEnd's target is returned
 * as the continuation. The abort check before each pass throws with the count, direction and
 * current index in its message.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Flow")]
[NodeName("For")]
public class For : ActionNode<ExecutionContext>
{
  public ValueInput<int> Count = default!;
  public ValueInput<bool> Reverse = default!;

  public Call LoopStart = default!;
  public Call LoopIteration = default!;
  public Continuation LoopEnd = default!;

  public readonly ValueOutput<int> Iteration;

  public For()
  {
    this.Iteration = new ValueOutput<int>(this);
  }

  public override bool CanBeEvaluated => false;

  protected override IOperation? Run(ExecutionContext context)
  {
    int _count = this.Count.Evaluate(context);
    bool _reverse = this.Reverse.Evaluate(context);

    this.LoopStart.Execute(context);
    // A zero or negative Count runs no iterations; only LoopStart runs before LoopEnd.
    if (_count > 0)
    {
      if (_reverse)
      {
        // Count 3 reversed writes 2, 1, 0, so Iteration already finishes at 0.
        for (int i = _count - 1; i >= 0; i--)
        {
          if (context.AbortExecution)
            throw new ExecutionAbortedException(this.Runtime, this, this.LoopIteration.Target, false,
              $"For Count: {_count}, Reverse: {_reverse}, Index: {i}");
          this.Iteration.Write(i, context);
          this.LoopIteration.Execute(context);
        }
      }
      else
      {
        for (int i = 0; i < _count; i++)
        {
          if (context.AbortExecution)
            throw new ExecutionAbortedException(this.Runtime, this, this.LoopIteration.Target, false,
              $"For Count: {_count}, Reverse: {_reverse}, Index: {i}");
          this.Iteration.Write(i, context);
          this.LoopIteration.Execute(context);
        }
        // Resets Iteration to 0 after a forward pass, so both directions leave the output at 0.
        this.Iteration.Write(0, context);
      }
    }

    return this.LoopEnd.Target;
  }
}
