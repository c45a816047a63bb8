/*
 * Bridges graph values and impulses to code outside the graph through handlers and settable
 * inputs. Display nodes push values out: the object display re-evaluates its input whenever it is
 * notified of a change and hands the result to OnDisplay, and the pulse display invokes OnPulsed
 * when an impulse reaches it. Input nodes pull values in: SetValue stores a value and notifies
 * every scope the node is registered in, and evaluation returns the stored value, optionally
 * passed through Filter in the FilterInput variants.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using ProtoFlux.Core;


namespace ProtoFlux.Runtimes.Execution.Nodes
{
  [NodeCategory("Core")]
  [NodeName("Display")]
  [NodeOverload("Core.Display")]
  public class ExternalObjectDisplay<C, T> : VoidNode<C>, IExecutionChangeListener<C>
    where C : ExtendedExecutionContext<C>
  {
    public ObjectInput<T> Input = default!;
    public bool InputListensToChanges { get; set; } = true;

    public DisplayHandler<C, T>? OnDisplay;

    public void Changed(C context)
    {
      // The input is evaluated fresh on each change notification. OnDisplay is optional, and when
      // it is unset the evaluated value is discarded.
      var v = Input.Evaluate(context)!;
      this.OnDisplay?.Invoke(v, context);
    }
  }

  [NodeCategory("Core")]
  [NodeName("Pulse Display")]
  public class ExternalImpulseDisplay<C> : ActionNode<C> where C : ExecutionContext
  {
    public ImpulseDisplayHandler<C>? OnPulsed;

    protected override IOperation? Run(C context)
    {
      // Returning null ends the impulse at this node, which has no continuation.
      this.OnPulsed?.Invoke(context);
      return null;
    }
  }

  public class ExternalImpulseDisplay : ExternalImpulseDisplay<ExecutionContext>
  {
  }

  [NodeCategory("Core")]
  [NodeName("Input")]
  [ChangeSource]
  [NodeOverload("Core.Input")]
  public class ExternalValueInput<C, T> : ValueFunctionNode<C, T>, IScopeEventListener<C> where C : ExtendedExecutionContext<C> where T : unmanaged
  {
    public T Value { get; private set; }

    /// <summary>
    /// Maps each context path at which the node entered a scope to that scope's change dispatcher.
    /// SetValue walks this map to announce new values.
    /// </summary>
    private Dictionary<NodeContextPath, ExecutionChangesDispatcher<C>> _changeListeners = new();

    public void AddedToScope(C context)
    {
      // Adding the same path twice without a removal in between makes Dictionary.Add throw.
      var c = context.CaptureContextPath();
      var dispatcher = context.Changes!;
      this._changeListeners.Add(c, dispatcher);
    }

    public void RemovedFromScope(C context)
    {
      // Removing a path that was never added does nothing, since Dictionary.Remove just returns
      // false.
      this._changeListeners.Remove(context.CaptureContextPath());
    }

    public void SetValue(T value)
    {
      // The value is stored before any notification goes out, so evaluation triggered by a
      // notification reads the new value through Compute.
      this.Value = value;
      foreach (var pair in _changeListeners)
      {
        // Each notification names this node's output at one registered path, so every scope is
        // told separately.
        var path = new ElementPath<IOutput>(this, pair.Key);
        pair.Value.OutputChanged(path);
      }
    }

    protected override T Compute(C context)
    {
      // Every scope reads the same stored value. The path matters only for change notification.
      return this.Value;
    }
  }

  [NodeCategory("Core")]
  [NodeName("Input")]
  [ChangeSource]
  [NodeOverload("Core.Input")]
  public class ExternalObjectInput<C, T> : ObjectFunctionNode<C, T>, IScopeEventListener<C> where C : ExtendedExecutionContext<C>
  {
    public T Value { get; private set; } = default!;

    /// <summary>
    /// Uses the same scope registry and notification scheme as the value input, for element types
    /// without the unmanaged constraint.
    /// </summary>
    private Dictionary<NodeContextPath, ExecutionChangesDispatcher<C>> _changeListeners = new();

    public void AddedToScope(C context)
    {
      var c = context.CaptureContextPath();
      var dispatcher = context.Changes!;
      this._changeListeners.Add(c, dispatcher);
    }

    public void RemovedFromScope(C context)
    {
      this._changeListeners.Remove(context.CaptureContextPath());
    }

    public void SetValue(T value)
    {
      this.Value = value;
      foreach (var pair in _changeListeners)
      {
        var path = new ElementPath<IOutput>(this, pair.Key);
        pair.Value.OutputChanged(path);
      }
    }

    protected override T Compute(C context)
    {
      return this.Value;
    }
  }

  [NodeCategory("Core")]
  [NodeName("FilterInput")]
  [ChangeSource]
  [NodeOverload("Core.FilterInput")]
  public class ExternalValueInputWithFilter<C, T> : ExternalValueInput<C, T> where C : ExtendedExecutionContext<C> where T : unmanaged
  {
    /// <summary>
    /// Filter must be assigned before evaluation. It is applied on every Compute, so the stored
    /// Value stays unfiltered, and changing Filter alone sends no change notification.
    /// </summary>
    public Func<T, T> Filter = default!;

    protected override T Compute(C context)
    {
      return this.Filter(this.Value);
    }
  }

  [NodeCategory("Core")]
  [NodeName("FilterInput")]
  [ChangeSource]
  [NodeOverload("Core.FilterInput")]
  public class ExternalObjectInputWithFilter<C, T> : ExternalObjectInput<C, T> where C : ExtendedExecutionContext<C>
  {
    /// <summary>
    /// As in the value variant, Filter is applied on each evaluation and must be set first.
    /// </summary>
    public Func<T, T> Filter = default!;

    protected override T Compute(C context)
    {
      return this.Filter(this.Value);
    }
  }
}
