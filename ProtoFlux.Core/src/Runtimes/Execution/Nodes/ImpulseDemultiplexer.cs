/*
 * Funnels several incoming operations into one continuation while recording which one fired:
 * DoOperations writes the given index to Index and returns OnTriggered's target.
 */
using System;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Flow")]
public class ImpulseDemultiplexer : VoidNode<ExecutionContext>
{
  public readonly SyncOperationList Operations;
  public Continuation OnTriggered = default!;
  public readonly ValueOutput<int> Index;

  public ImpulseDemultiplexer()
  {
    this.Operations = new SyncOperationList(this, 0);
    this.Index = new ValueOutput<int>(this);
  }

  public override bool CanBeEvaluated => false;

  public IOperation DoOperations(ExecutionContext context, int index)
  {
    // Index is written before the continuation is returned, so the flow that follows can read
    // which entry triggered it.
    this.Index.Write(index, context);
    return this.OnTriggered.Target;
  }
}
