/*
 * Chooses between two continuations by evaluating Condition once: it returns OnTrue's target when
 * the condition is true and OnFalse's target otherwise.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Flow")]
[NodeName("If")]
public class If : ActionNode<ExecutionContext>
{
  public Continuation OnTrue = default!;
  public Continuation OnFalse = default!;
  public ValueInput<bool> Condition = default!;

  protected override IOperation? Run(ExecutionContext context)
  {
    if (this.Condition.Evaluate(context)) return this.OnTrue.Target;
    return this.OnFalse.Target;
  }
}
