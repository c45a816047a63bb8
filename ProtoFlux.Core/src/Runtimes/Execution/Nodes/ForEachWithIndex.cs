/*
 * Walks an indexed list synchronously by position. For each position it writes the position to
 * Index and the element to the subclass's output, runs LoopIteration, and finally continues at
 * LoopEnd or LoopFailed. Reading through the indexer lets reverse order come from index arithmetic
 * alone. Out-of-range reads and collection-modified errors are both turned into the LoopFailed
 * path.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Flow")]
[NodeName("ForEachWithIndex")]
public abstract class ForEachWithIndex<TCollection, TElement> : ActionNode<ExecutionContext> where TCollection : IList<TElement>
{
  public ObjectInput<TCollection> Collection = default!;
  public ValueInput<bool> Reverse = default!;

  public Call LoopStart = default!;
  public Call LoopIteration = default!;
  public Continuation LoopFailed = default!;
  public Continuation LoopEnd = default!;

  public readonly ValueOutput<int> Index;

  protected ForEachWithIndex()
  {
    this.Index = new ValueOutput<int>(this);
  }

  protected abstract void WriteElement(TElement element, ExecutionContext context);

  public override bool CanBeEvaluated => false;

  protected override IOperation? Run(ExecutionContext context)
  {
    var _collection = this.Collection.Evaluate(context);
    bool _reverse = this.Reverse.Evaluate(context);

    this.LoopStart.Execute(context);
    bool failed = false;
    if (_collection != null)
    {
      try
      {
        // Count is read once. If the iteration body shrinks the list, a later indexer read past
        // the new end can throw one of the range exceptions caught below, and the loop then ends
        // as a failure.
        int count = _collection.Count;
        for (int i = 0; i < count; i++)
        {
          if (context.AbortExecution)
            throw new ExecutionAbortedException(this.Runtime, this, this.LoopIteration.Target, false,
              $"Foreach Collection: {_collection}, Reverse: {_reverse}");
          int index = i;
          // Reverse mirrors the counter: with count 4, i = 0, 1, 2, 3 gives index 3, 2, 1, 0.
          if (_reverse) index = count - i - 1;
          // Index is written before the element and before LoopIteration runs, so the body sees
          // both values for the same position.
          this.Index.Write(index, context);
          this.WriteElement(_collection[index], context);
          this.LoopIteration.Execute(context);
        }
      }
      catch (Exception ex) when (ex is IndexOutOfRangeException or ArgumentOutOfRangeException)
      {
        failed = true;
      }
      catch (InvalidOperationException ex)
      {
        // Any other InvalidOperationException is rethrown. Only the collection-modified case
        // counts as a failure.
        if (!ex.Message.Contains("Collection was modified")) throw;
        failed = true;
      }

      // The element output is cleared to default on both paths, while Index keeps the last
      // position written.
      this.WriteElement(default!, context);
    }

    if (!failed) return this.LoopEnd.Target;
    return this.LoopFailed.Target;
  }
}

/// <summary>
/// Value overload for unmanaged element types.
/// </summary>
[NodeOverload("Core.ForEachWithIndex")]
public class ForEachWithIndexValue<TCollection, TElement> : ForEachWithIndex<TCollection, TElement> where TCollection : IList<TElement>
  where TElement : unmanaged
{
  public readonly ValueOutput<TElement> Element;


  protected override void WriteElement(TElement element, ExecutionContext context)
  {
    this.Element.Write(element, context);
  }

  public ForEachWithIndexValue()
  {
    this.Element = new ValueOutput<TElement>(this);
  }
}

/// <summary>
/// Object overload for any element type.
/// </summary>
[NodeOverload("Core.ForEachWithIndex")]
public class ForEachWithIndexObject<TCollection, TElement> : ForEachWithIndex<TCollection, TElement> where TCollection : IList<TElement>
{
  public readonly ObjectOutput<TElement> Element;


  protected override void WriteElement(TElement element, ExecutionContext context)
  {
    this.Element.Write(element, context);
  }

  public ForEachWithIndexObject()
  {
    this.Element = new ObjectOutput<TElement>(this);
  }
}
