/*
 * Iterates an enumerable asynchronously, writing each element to the subclass's output and
 * awaiting LoopIteration for it, then returns LoopEnd or LoopFailed as the continuation. The
 * abstract base owns the loop, the abort check and the failure handling. The two concrete
 * overloads differ only in how WriteElement publishes the element: through a ValueOutput for
 * unmanaged element types, or through an ObjectOutput otherwise. A collection that is modified
 * during enumeration ends the loop early and selects LoopFailed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Flow/Async")]
[NodeName("Async ForEach")]
public abstract class
  AsyncForEach<TCollection, TElement> : AsyncActionNode<ExecutionContext> where TCollection : IEnumerable<TElement>
{
  public ObjectInput<TCollection> Collection = default!;
  public ValueInput<bool> Reverse = default!;

  public AsyncCall LoopStart = default!;
  public AsyncCall LoopIteration = default!;
  public Continuation LoopFailed = default!;
  public Continuation LoopEnd = default!;

  protected abstract void WriteElement(TElement element, ExecutionContext context);

  public override bool CanBeEvaluated => false;

  protected async override System.Threading.Tasks.Task<IOperation?> RunAsync(ExecutionContext context)
  {
    IEnumerable<TElement>? _collection = this.Collection.Evaluate(context);
    bool _reverse = this.Reverse.Evaluate(context);

    await this.LoopStart.ExecuteAsync(context);
    bool failed = false;
    // A null collection skips iteration, so the node goes straight from LoopStart to LoopEnd.
    if (_collection != null)
    {
      // Reversal goes through LINQ's Reverse instead of indexing, so any IEnumerable can be walked
      // backwards.
      if (_reverse) _collection = _collection.Reverse();

      try
      {
        foreach (var e in _collection)
        {
          // Abort is checked before every element, including the first one.
          if (context.AbortExecution)
            throw new ExecutionAbortedException(this.Runtime, this, this.LoopIteration.Target, true,
              $"Foreach Collection: {_collection}, Reverse: {_reverse}");
          this.WriteElement(e, context);
          await this.LoopIteration.ExecuteAsync(context);
        }
      }
      catch (System.InvalidOperationException ex)
      {
        // Only the enumerator's collection-modified error counts as a loop failure. Any other
        // InvalidOperationException propagates out of the node.
        if (!ex.Message.Contains("Collection was modified")) throw;
        failed = true;
      }

      // Clears the element output to default after the loop, whether it finished or failed, so
      // later reads don't see the last element.
      this.WriteElement(default!, context);
    }

    return failed ? this.LoopFailed.Target : this.LoopEnd.Target;
  }
}

/// <summary>
/// Overload for unmanaged element types, which publishes each element through a value output.
/// </summary>
[NodeOverload("Core.AsyncForEach")]
public class AsyncForEachValue<TCollection, TElement> : AsyncForEach<TCollection, TElement>
  where TCollection : IEnumerable<TElement> where TElement : unmanaged
{
  public readonly ValueOutput<TElement> Element;


  protected override void WriteElement(TElement element, ExecutionContext context)
  {
    this.Element.Write(element, context);
  }

  public AsyncForEachValue()
  {
    this.Element = new ValueOutput<TElement>(this);
  }
}

/// <summary>
/// Overload for any element type, which publishes each element through an object output.
/// </summary>
[NodeOverload("Core.AsyncForEach")]
public class AsyncForEachObject<TCollection, TElement> : AsyncForEach<TCollection, TElement>
  where TCollection : IEnumerable<TElement>
{
  public readonly ObjectOutput<TElement> Element;


  protected override void WriteElement(TElement element, ExecutionContext context)
  {
    this.Element.Write(element, context);
  }

  public AsyncForEachObject()
  {
    this.Element = new ObjectOutput<TElement>(this);
  }
}
