// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System;
using System.Collections.Generic;
using Elements.Core;
using FrooxEngine.CommonAvatar;
using Renderite.Shared;

namespace FrooxEngine;

/// <summary>
/// Raised on a slot; see <see cref="Slot.ActiveChanged"/>.
/// </summary>
public delegate void SlotEvent(Slot slot);

/// <summary>
/// Raised on a slot about one of its children; see <see cref="Slot.ChildAdded"/>.
/// </summary>
public delegate void SlotChildEvent(Slot slot, Slot child);

/// <summary>
/// A node of a world's hierarchy: a name, a tag, flags, a transform relative to its parent, children
/// and components.
/// </summary>
public class Slot : IWorldElement
{
    private readonly List<Slot> children = new();
    private readonly List<Component> components = new();
    private Slot? parent;
    private bool activeSelf = true;

    internal Slot(World world, string name, Slot? parent)
    {
        World = world;
        Name = name;
        this.parent = parent;
        parent?.children.Add(this);
    }

    public World World { get; }

    public string Name { get; set; }

    public string? Tag { get; set; }

    public bool IsRemoved { get; private set; }

    public bool IsRootSlot => World.RootSlot == this;

    /// <summary>
    /// Raised after a child was added under this slot.
    /// </summary>
    public event SlotChildEvent? ChildAdded;

    /// <summary>
    /// Raised after a child was taken from under this slot, by reparenting or destruction.
    /// </summary>
    public event SlotChildEvent? ChildRemoved;

    /// <summary>
    /// Raised on every slot whose <see cref="IsActive"/> changed.
    /// </summary>
    public event SlotEvent? ActiveChanged;

    // Hierarchy

    public Slot? Parent
    {
        get => parent;
        set => SetParent(value);
    }

    public IReadOnlyList<Slot> Children => children;

    public int ChildrenCount => children.Count;

    public Slot this[int index] => children[index];

    /// <summary>
    /// The position among the parent's children; -1 for the root.
    /// </summary>
    public int ChildIndex => parent?.children.IndexOf(this) ?? -1;

    /// <summary>
    /// Creates a child slot.
    /// </summary>
    public Slot AddSlot(string name = "Slot")
    {
        var child = new Slot(World, name, this);
        ChildAdded?.Invoke(this, child);
        return child;
    }

    /// <summary>
    /// Moves the slot under another parent (the world root for null), keeping its global transform
    /// unless told otherwise.
    /// </summary>
    public void SetParent(Slot? newParent, bool keepGlobalTransform = true)
    {
        if (IsRootSlot)
            throw new InvalidOperationException("The root slot cannot be reparented");
        newParent ??= World.RootSlot;
        if (newParent == parent)
            return;
        for (var s = newParent; s != null; s = s.parent)
            if (s == this)
                throw new InvalidOperationException("A slot cannot be moved under itself");
        var position = GlobalPosition;
        var rotation = GlobalRotation;
        var scale = GlobalScale;
        bool wasActive = IsActive;
        var old = parent;
        old?.children.Remove(this);
        parent = newParent;
        newParent.children.Add(this);
        if (keepGlobalTransform)
        {
            GlobalPosition = position;
            GlobalRotation = rotation;
            GlobalScale = scale;
        }
        old?.ChildRemoved?.Invoke(old, this);
        newParent.ChildAdded?.Invoke(newParent, this);
        if (wasActive != IsActive)
            RaiseActiveChanged();
    }

    public bool IsChildOf(Slot slot, bool includeSelf = false)
    {
        for (var s = includeSelf ? this : parent; s != null; s = s.parent)
            if (s == slot)
                return true;
        return false;
    }

    /// <summary>
    /// The root of the object this slot is part of: the nearest slot at or above it with an
    /// <see cref="ObjectRoot"/>; else, unless only explicit roots are asked for, the topmost slot
    /// below the world root or below a user's root. This slot when there is none.
    /// </summary>
    public Slot GetObjectRoot(bool onlyExplicit = false)
    {
        var marked = GetComponentInParents<ObjectRoot>();
        if (marked != null)
            return marked.Slot;
        if (onlyExplicit)
            return this;
        var root = this;
        while (root.parent != null && !root.parent.IsRootSlot && root.parent.GetComponent<UserRoot>() == null)
            root = root.parent;
        return root;
    }

    /// <summary>
    /// The root of the user whose hierarchy this slot is in, if any.
    /// </summary>
    public UserRoot? ActiveUserRoot => GetComponentInParents<UserRoot>();

    /// <summary>
    /// Destroys the slot, its children and their components.
    /// </summary>
    public void Destroy()
    {
        if (IsRemoved)
            return;
        if (IsRootSlot)
            throw new InvalidOperationException("The root slot cannot be destroyed");
        for (int i = children.Count - 1; i >= 0; i--)
            children[i].Destroy();
        foreach (var component in components.ToArray())
            component.MarkRemoved();
        components.Clear();
        IsRemoved = true;
        var old = parent;
        old?.children.Remove(this);
        old?.ChildRemoved?.Invoke(old, this);
    }

    // Flags

    public bool ActiveSelf
    {
        get => activeSelf;
        set
        {
            if (activeSelf == value)
                return;
            bool wasActive = IsActive;
            activeSelf = value;
            if (wasActive != IsActive)
                RaiseActiveChanged();
        }
    }

    /// <summary>
    /// Active when this slot and all its parents are.
    /// </summary>
    public bool IsActive => activeSelf && (parent?.IsActive ?? true);

    private void RaiseActiveChanged()
    {
        ActiveChanged?.Invoke(this);
        foreach (var child in children.ToArray())
            if (child.activeSelf)
                child.RaiseActiveChanged();
    }

    public bool PersistentSelf { get; set; } = true;

    /// <summary>
    /// Persistent when this slot and all its parents are.
    /// </summary>
    public bool IsPersistent => PersistentSelf && (parent?.IsPersistent ?? true);

    // Transform

    public float3 LocalPosition { get; set; }

    public floatQ LocalRotation { get; set; } = floatQ.Identity;

    public float3 LocalScale { get; set; } = float3.One;

    public float3 GlobalPosition
    {
        get => parent == null ? LocalPosition : parent.LocalPointToGlobal(LocalPosition);
        set => LocalPosition = parent == null ? value : parent.GlobalPointToLocal(value);
    }

    public floatQ GlobalRotation
    {
        get => parent == null ? LocalRotation : parent.GlobalRotation * LocalRotation;
        set => LocalRotation = parent == null ? value : parent.GlobalRotation.Inverted * value;
    }

    /// <summary>
    /// The scale along the slot's own axes, in world units; exact while scales are uniform.
    /// </summary>
    public float3 GlobalScale
    {
        get => parent == null ? LocalScale : parent.GlobalScale * LocalScale;
        set => LocalScale = parent == null ? value : value / parent.GlobalScale;
    }

    /// <summary>
    /// A point in this slot's space, in world space.
    /// </summary>
    public float3 LocalPointToGlobal(in float3 point)
    {
        var inParent = LocalPosition + LocalRotation * (LocalScale * point);
        return parent == null ? inParent : parent.LocalPointToGlobal(inParent);
    }

    /// <summary>
    /// A point in world space, in this slot's space.
    /// </summary>
    public float3 GlobalPointToLocal(in float3 point)
    {
        var inParent = parent == null ? point : parent.GlobalPointToLocal(point);
        return LocalRotation.Inverted * (inParent - LocalPosition) / LocalScale;
    }

    public floatQ LocalRotationToGlobal(in floatQ rotation) => GlobalRotation * rotation;

    public floatQ GlobalRotationToLocal(in floatQ rotation) => GlobalRotation.Inverted * rotation;

    /// <summary>
    /// A rotation in this slot's space, in the space of another slot.
    /// </summary>
    public floatQ LocalRotationToSpace(in floatQ rotation, Slot space) => space.GlobalRotationToLocal(LocalRotationToGlobal(rotation));

    public float3 LocalScaleToGlobal(in float3 scale) => GlobalScale * scale;

    public float3 GlobalScaleToLocal(in float3 scale) => scale / GlobalScale;

    /// <summary>
    /// A scale in this slot's space, in the space of another slot.
    /// </summary>
    public float3 LocalScaleToSpace(in float3 scale, Slot space) => space.GlobalScaleToLocal(LocalScaleToGlobal(scale));

    // Components

    public IReadOnlyList<Component> Components => components;

    /// <summary>
    /// Attaches a new component; <paramref name="setup"/> runs before the component is told it is attached.
    /// </summary>
    public T AttachComponent<T>(Action<T>? setup = null) where T : Component, new()
    {
        var component = new T();
        component.Attach(this, World);
        components.Add(component);
        setup?.Invoke(component);
        component.OnAttach();
        return component;
    }

    internal void RemoveComponent(Component component) => components.Remove(component);

    public T? GetComponent<T>(Predicate<T>? filter = null) where T : class
    {
        foreach (var component in components)
            if (component is T match && (filter == null || filter(match)))
                return match;
        return null;
    }

    public void GetComponents<T>(List<T> results, Predicate<T>? filter = null, bool excludeDisabled = false) where T : class
    {
        foreach (var component in components)
            if (component is T match && (!excludeDisabled || component.Enabled) && (filter == null || filter(match)))
                results.Add(match);
    }

    /// <summary>
    /// Collects matching components of this slot and everything below it, depth first. Disabled
    /// components and inactive slots are skipped when <paramref name="excludeDisabled"/> is set; slots
    /// the <paramref name="slotFilter"/> refuses are skipped with their children. The stand-in has no
    /// local-only slots, so <paramref name="includeLocal"/> changes nothing.
    /// </summary>
    public void GetComponentsInChildren<T>(List<T> results, Predicate<T>? filter = null, bool excludeDisabled = false, bool includeLocal = false, Predicate<Slot>? slotFilter = null) where T : class
    {
        if (excludeDisabled && !ActiveSelf)
            return;
        if (slotFilter != null && !slotFilter(this))
            return;
        GetComponents(results, filter, excludeDisabled);
        foreach (var child in children)
            child.GetComponentsInChildren(results, filter, excludeDisabled, includeLocal, slotFilter);
    }

    /// <summary>
    /// The first matching component of this slot or below it, depth first.
    /// </summary>
    public T? GetComponentInChildren<T>(Predicate<T>? filter = null, bool includeLocal = false, bool excludeDisabled = false) where T : class
    {
        if (excludeDisabled && !ActiveSelf)
            return null;
        var own = GetComponent<T>(c => (!excludeDisabled || ((Component)(object)c).Enabled) && (filter == null || filter(c)));
        if (own != null)
            return own;
        foreach (var child in children)
            if (child.GetComponentInChildren(filter, includeLocal, excludeDisabled) is T found)
                return found;
        return null;
    }

    /// <summary>
    /// The first matching component of this slot (unless <paramref name="includeSelf"/> is false) or
    /// of its parents, nearest first.
    /// </summary>
    public T? GetComponentInParents<T>(Predicate<T>? filter = null, bool includeSelf = true, bool excludeDisabled = false) where T : class
    {
        for (var s = includeSelf ? this : parent; s != null; s = s.parent)
        {
            var found = s.GetComponent<T>(c => (!excludeDisabled || ((Component)(object)c).Enabled) && (filter == null || filter(c)));
            if (found != null)
                return found;
        }
        return null;
    }

    /// <summary>
    /// The avatar slot marked as the given body node, at or below this slot.
    /// </summary>
    public AvatarObjectSlot? FindSlotForNodeInChildren(BodyNode node) =>
        GetComponentInChildren<AvatarObjectSlot>(s => s.Node.Value == node);

    public override string ToString() => $"Slot {Name}";
}
