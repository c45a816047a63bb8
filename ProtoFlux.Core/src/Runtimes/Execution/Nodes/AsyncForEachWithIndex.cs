/*
 * Walks an indexed list asynchronously by position. For each position it writes the position to
 * Index and the element at that position to the subclass's output, then awaits LoopIteration, and
 * afterwards returns LoopEnd or LoopFailed. Elements are read through the list indexer, so
 * reversing needs no reordered sequence. Out-of-range reads and collection-modified errors both
 * turn into the LoopFailed path. Concrete overloads supply WriteElement for value or object
 * element types.
 */
using System;
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Flow/Async")]
[NodeName("AsyncForEachWithIndex")]
public abstract class
  AsyncForEachWithIndex<TCollection, TElement> : AsyncActionNode<ExecutionContext> where TCollection : IList<TElement>
{
  public ObjectInput<TCollection> Collection = default!;
  public ValueInput<bool> Reverse = default!;

  public AsyncCall LoopStart = default!;
  public AsyncCall LoopIteration = default!;
  public Continuation LoopFailed = default!;
  public Continuation LoopEnd = default!;

  public readonly ValueOutput<int> Index;

  protected AsyncForEachWithIndex()
  {
    this.Index = new ValueOutput<int>(this);
  }

  protected abstract void WriteElement(TElement element, ExecutionContext context);

  public override bool CanBeEvaluated => false;

  protected async override System.Threading.Tasks.Task<IOperation?> RunAsync(ExecutionContext context)
  {
    var _collection = this.Collection.Evaluate(context);
    bool _reverse = this.Reverse.Evaluate(context);

    await this.LoopStart.ExecuteAsync(context);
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
          // Reverse maps the loop counter to the mirrored position. With count 4, i = 0, 1, 2, 3
          // gives index 3, 2, 1, 0.
          if (_reverse) index = count - i - 1;
          // Index is written before the element and before LoopIteration runs, so the body sees
          // both values for the same position.
          this.Index.Write(index, context);
          this.WriteElement(_collection[index], context);
          await this.LoopIteration.ExecuteAsync(context);
        }
      }
      catch (System.Exception ex) when (ex is System.IndexOutOfRangeException or System.ArgumentOutOfRangeException)
      {
        failed = true;
      }
      catch (System.InvalidOperationException ex)
      {
        // Any other InvalidOperationException is rethrown. Only the collection-modified case
        // counts as a failure.
        if (!ex.Message.Contains("Collection was modified")) throw;
        failed = true;
      }

      // The element output is reset to default on both the finished and the failed path, while
      // Index keeps the last position written.
      this.WriteElement(default!, context);
    }

    return failed ? this.LoopFailed.Target : this.LoopEnd.Target;
  }
}

/// <summary>
/// Overload for unmanaged element types, which publishes each element through a value output.
/// </summary>
[NodeOverload("Core.AsyncForEachWithIndex")]
public class AsyncForEachWithIndexValue<TCollection, TElement> : AsyncForEachWithIndex<TCollection, TElement>
  where TCollection : IList<TElement> where TElement : unmanaged
{
  public readonly ValueOutput<TElement> Element;


  protected override void WriteElement(TElement element, ExecutionContext context)
  {
    this.Element.Write(element, context);
  }

  public AsyncForEachWithIndexValue()
  {
    this.Element = new ValueOutput<TElement>(this);
  }
}

/// <summary>
/// Overload for any element type, which publishes each element through an object output.
/// </summary>
[NodeOverload("Core.AsyncForEachWithIndex")]
public class AsyncForEachWithIndexObject<TCollection, TElement> : AsyncForEachWithIndex<TCollection, TElement>
  where TCollection : IList<TElement>
{
  public readonly ObjectOutput<TElement> Element;


  protected override void WriteElement(TElement element, ExecutionContext context)
  {
    this.Element.Write(element, context);
  }

  public AsyncForEachWithIndexObject()
  {
    this.Element = new ObjectOutput<TElement>(this);
  }
}
