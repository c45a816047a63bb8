// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System;

namespace FrooxEngine;

/// <summary>
/// Something that lives in a world and can be removed from it.
/// </summary>
public interface IWorldElement
{
    World World { get; }
    bool IsRemoved { get; }
}

/// <summary>
/// An element that holds state of its own: a slot's component or a user's.
/// </summary>
public interface IWorker : IWorldElement
{
}

/// <summary>
/// A worker attached to a slot.
/// </summary>
public interface IComponent : IWorker
{
    Slot Slot { get; }
}

/// <summary>
/// A worker attached to a slot, enabled or not. Derived classes are attached with
/// <see cref="Slot.AttachComponent{T}"/>.
/// </summary>
public abstract class Component : IComponent
{
    private World? world;

    public Slot Slot { get; private set; } = null!;

    public virtual World World => world ?? Slot.World;

    public bool IsRemoved { get; private set; }

    public readonly Sync<bool> EnabledField = new(true);

    public bool Enabled
    {
        get => EnabledField.Value;
        set => EnabledField.Value = value;
    }

    /// <summary>
    /// Whether the component is inside the root of a user who is this world's local user.
    /// </summary>
    public bool IsUnderLocalUser => Slot?.ActiveUserRoot?.ActiveUser?.IsLocalUser ?? false;

    internal void Attach(Slot? slot, World world)
    {
        Slot = slot!;
        this.world = world;
    }

    /// <summary>
    /// Runs once the component is attached and set up.
    /// </summary>
    protected internal virtual void OnAttach()
    {
    }

    /// <summary>
    /// Runs when the component or its slot is destroyed.
    /// </summary>
    protected internal virtual void OnDestroy()
    {
    }

    /// <summary>
    /// Removes the component from its slot.
    /// </summary>
    public void Destroy()
    {
        if (IsRemoved)
            return;
        Slot?.RemoveComponent(this);
        MarkRemoved();
    }

    internal void MarkRemoved()
    {
        IsRemoved = true;
        OnDestroy();
    }

    public override string ToString() => $"{GetType().Name} on {Slot?.Name ?? "(no slot)"}";
}

/// <summary>
/// A component attached to a user rather than to a slot.
/// </summary>
public abstract class UserComponent : Component
{
    public User User { get; internal set; } = null!;
}

/// <summary>
/// Marks its slot as the root of an object, for <see cref="Slot.GetObjectRoot"/>.
/// </summary>
public class ObjectRoot : Component
{
}

/// <summary>
/// A field of a worker.
/// </summary>
public interface ISyncMember
{
}

/// <summary>
/// Something that reports when it changes.
/// </summary>
public interface IChangeable
{
    event Action<IChangeable> Changed;
}

/// <summary>
/// Something with a value to read.
/// </summary>
public interface IValue<T>
{
    T Value { get; }
}

/// <summary>
/// A field whose value can be read, written and tweened.
/// </summary>
public interface IField<T> : IValue<T>, IChangeable
{
    new T Value { get; set; }
}

/// <summary>
/// A value field; <see cref="Changed"/> fires when a different value is written.
/// </summary>
public class Sync<T> : IField<T>, ISyncMember
{
    private T value;

    public Sync() : this(default!)
    {
    }

    public Sync(T value)
    {
        this.value = value;
    }

    public event Action<IChangeable>? Changed;

    public T Value
    {
        get => value;
        set
        {
            if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(this.value, value))
                return;
            this.value = value;
            Changed?.Invoke(this);
        }
    }

    public static implicit operator T(Sync<T> field) => field.Value;

    public override string ToString() => value?.ToString() ?? "null";
}

/// <summary>
/// A reference field; the target reads as null once it is removed.
/// </summary>
public class SyncRef<T> : ISyncMember, IChangeable where T : class
{
    private T? target;

    public event Action<IChangeable>? Changed;

    public T? Target
    {
        get => target is IWorldElement { IsRemoved: true } ? null : target;
        set
        {
            if (ReferenceEquals(target, value))
                return;
            target = value;
            Changed?.Invoke(this);
        }
    }
}

/// <summary>
/// A field holding a type.
/// </summary>
public class SyncType : Sync<Type?>
{
}

/// <summary>
/// A value a component computes for others to read, not synchronised.
/// </summary>
public class RawOutput<T>
{
    public T Value { get; set; } = default!;

    public static implicit operator T(RawOutput<T> output) => output.Value;
}

/// <summary>
/// Filters out elements that were removed.
/// </summary>
public static class WorldElementExtensions
{
    /// <summary>
    /// The element, or null when it is null or removed.
    /// </summary>
    public static T? FilterWorldElement<T>(this T? element) where T : class, IWorldElement =>
        element == null || element.IsRemoved ? null : element;

    /// <summary>
    /// The element, or null when it is null, removed or not shared with the whole world. The stand-in
    /// has no local-only elements, so this is <see cref="FilterWorldElement{T}"/>.
    /// </summary>
    public static T? FilterGlobalWorldElement<T>(this T? element) where T : class, IWorldElement => element.FilterWorldElement();
}
