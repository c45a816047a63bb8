/*
 * Iterates any enumerable synchronously, writing each element to the subclass's output and running
 * LoopIteration for it. It then continues at LoopEnd, or at LoopFailed if the collection was
 * modified during enumeration. The base class owns the loop and the failure handling. The value
 * and object overloads, registered under the same overload name, only decide how WriteElement
 * publishes an element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Flow")]
[NodeName("ForEach")]
public abstract class ForEach<TCollection, TElement> : ActionNode<ExecutionContext> where TCollection : IEnumerable<TElement>
{
  public ObjectInput<TCollection> Collection = default!;
  public ValueInput<bool> Reverse = default!;

  public Call LoopStart = default!;
  public Call LoopIteration = default!;
  public Continuation LoopFailed = default!;
  public Continuation LoopEnd = default!;

  protected abstract void WriteElement(TElement element, ExecutionContext context);

  public override bool CanBeEvaluated => false;

  protected override IOperation? Run(ExecutionContext context)
  {
    IEnumerable<TElement>? _collection = this.Collection.Evaluate(context);
    bool _reverse = this.Reverse.Evaluate(context);

    this.LoopStart.Execute(context);
    bool failed = false;
    // A null collection runs no iterations and continues at LoopEnd.
    if (_collection != null)
    {
      // Reverse reorders the sequence through LINQ's Reverse, which works for any IEnumerable.
      if (_reverse) _collection = _collection.Reverse();

      try
      {
        foreach (var e in _collection)
        {
          // Abort is checked before each element, and the exception message records the collection
          // and the direction.
          if (context.AbortExecution)
            throw new ExecutionAbortedException(this.Runtime, this, this.LoopIteration.Target, false,
              $"Foreach Collection: {_collection}, Reverse: {_reverse}");
          this.WriteElement(e, context);
          this.LoopIteration.Execute(context);
        }
      }
      catch (InvalidOperationException ex)
      {
        // Only the collection-modified enumerator error becomes LoopFailed. Other
        // InvalidOperationExceptions, and every other exception type, propagate.
        if (!ex.Message.Contains("Collection was modified")) throw;
        failed = true;
      }

      // Element is reset to default after the loop on both the finished and the failed path.
      this.WriteElement(default!, context);
    }

    if (!failed) return this.LoopEnd.Target;
    return this.LoopFailed.Target;
  }
}

/// <summary>
/// Value overload for unmanaged element types.
/// </summary>
[NodeOverload("Core.ForEach")]
public class ForEachValue<TCollection, TElement> : ForEach<TCollection, TElement> where TCollection : IEnumerable<TElement>
  where TElement : unmanaged
{
  public readonly ValueOutput<TElement> Element;


  protected override void WriteElement(TElement element, ExecutionContext context)
  {
    this.Element.Write(element, context);
  }

  public ForEachValue()
  {
    this.Element = new ValueOutput<TElement>(this);
  }
}

/// <summary>
/// Object overload for any element type.
/// </summary>
[NodeOverload("Core.ForEach")]
public class ForEachObject<TCollection, TElement> : ForEach<TCollection, TElement> where TCollection : IEnumerable<TElement>
{
  public readonly ObjectOutput<TElement> Element;


  protected override void WriteElement(TElement element, ExecutionContext context)
  {
    this.Element.Write(element, context);
  }

  public ForEachObject()
  {
    this.Element = new ObjectOutput<TElement>(this);
  }
}
