/*
 * Routes an impulse to one of several continuations, chosen by the evaluated Index.
 */
using System;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Flow")]
[NodeName("Multiplex")]
public class ImpulseMultiplexer : ActionNode<ExecutionContext>
{
  public ValueInput<int> Index = default!;
  public readonly ContinuationList Impulses;

  public ImpulseMultiplexer()
  {
    this.Impulses = new ContinuationList();
  }

  protected override IOperation? Run(ExecutionContext context)
  {
    int index = this.Index.Evaluate(context);
    // An out-of-range index ends the flow. With three impulses, -1 or 3 returns null, while 0
    // through 2 selects a target.
    if (index < 0 || index >= this.Impulses.Count) return null;
    return this.Impulses.GetImpulseTarget(index);
  }
}
