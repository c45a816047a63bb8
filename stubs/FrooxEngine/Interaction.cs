// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System;
using System.Collections.Generic;
using Renderite.Shared;

namespace FrooxEngine;

/// <summary>
/// Something a grabber can pick up.
/// </summary>
public interface IGrabbable : IComponent
{
    /// <summary>Raised when the local user grabs it.</summary>
    event Action<IGrabbable> OnLocalGrabbed;

    /// <summary>Raised when the local user lets go of it.</summary>
    event Action<IGrabbable> OnLocalReleased;

    int GrabPriority { get; }
    Grabber? Grabber { get; }
    bool IsGrabbed { get; }
    bool Receivable { get; }
    bool Scalable { get; }

    bool CanGrab(Grabber grabber);
}

/// <summary>
/// Makes its slot grabbable; <see cref="Grabber.Grab"/> and <see cref="Grabber.Release"/> drive it.
/// </summary>
public class Grabbable : Component, IGrabbable
{
    public event Action<IGrabbable>? OnLocalGrabbed;
    public event Action<IGrabbable>? OnLocalReleased;

    public int GrabPriority { get; set; }
    public bool Receivable { get; set; } = true;
    public bool Scalable { get; set; } = true;

    public Grabber? Grabber { get; private set; }
    public bool IsGrabbed => Grabber != null;

    /// <summary>
    /// Grabbable while enabled, on an active slot and not held by another grabber.
    /// </summary>
    public bool CanGrab(Grabber grabber) => Enabled && Slot.IsActive && (Grabber == null || Grabber == grabber);

    internal void GrabbedBy(Grabber grabber)
    {
        Grabber = grabber;
        if (grabber.IsUnderLocalUser || grabber.Slot.ActiveUserRoot == null)
            OnLocalGrabbed?.Invoke(this);
    }

    internal void ReleasedBy(Grabber grabber)
    {
        Grabber = null;
        if (grabber.IsUnderLocalUser || grabber.Slot.ActiveUserRoot == null)
            OnLocalReleased?.Invoke(this);
    }
}

/// <summary>
/// Picks up grabbables: usually on a user's hand, marked with the body node it belongs to.
/// </summary>
public class Grabber : Component
{
    private readonly List<IGrabbable> grabbed = new();

    public readonly Sync<BodyNode> CorrespondingBodyNode = new(BodyNode.NONE);

    public IReadOnlyList<IGrabbable> GrabbedObjects => grabbed;

    /// <summary>
    /// The nearest grabbable at or above the slot that this grabber can take.
    /// </summary>
    public IGrabbable? FindGrabbableInParents(Slot slot) =>
        slot.GetComponentInParents<IGrabbable>(g => g.CanGrab(this), excludeDisabled: true);

    /// <summary>
    /// Grabs the grabbable; false when it cannot be grabbed by this grabber.
    /// </summary>
    public bool Grab(Grabbable grabbable)
    {
        if (!grabbable.CanGrab(this) || grabbed.Contains(grabbable))
            return false;
        grabbed.Add(grabbable);
        grabbable.GrabbedBy(this);
        return true;
    }

    /// <summary>
    /// Lets go of the grabbable, or of everything held.
    /// </summary>
    public void Release(Grabbable? grabbable = null)
    {
        foreach (var item in grabbed.ToArray())
        {
            if (grabbable != null && item != grabbable)
                continue;
            grabbed.Remove(item);
            ((Grabbable)item).ReleasedBy(this);
        }
    }
}

/// <summary>
/// A surface grabbables can be dropped onto.
/// </summary>
public class GrabbableReceiverSurface : Component
{
    /// <summary>Raised when the local user drops a grabbable onto it.</summary>
    public event Action<IGrabbable, Grabber>? OnLocalReceived;

    /// <summary>
    /// Takes a grabbable from a grabber: the grabber lets go, and the surface reports it.
    /// </summary>
    public bool Receive(Grabbable grabbable, Grabber grabber)
    {
        if (!grabbable.Receivable || !Enabled)
            return false;
        grabber.Release(grabbable);
        OnLocalReceived?.Invoke(grabbable, grabber);
        return true;
    }
}

/// <summary>
/// Something keyboard input can go to.
/// </summary>
public interface IFocusable
{
    /// <summary>Whether the local user's input goes to it.</summary>
    bool HasLocalFocus();
}

/// <summary>
/// Edits a text; editing takes the local user's focus.
/// </summary>
public class TextEditor : Component, IFocusable
{
    public readonly Sync<string> Text = new("");

    public event Action<TextEditor>? LocalEditingStarted;
    public event Action<TextEditor>? LocalEditingChanged;
    public event Action<TextEditor>? LocalEditingFinished;
    public event Action<TextEditor>? LocalSubmitPressed;

    public bool HasLocalFocus() => World.LocalUser?.GetActiveFocus() == this;

    /// <summary>
    /// Starts editing: the local user's focus moves here.
    /// </summary>
    public void StartEditing()
    {
        if (World.LocalUser is { } user)
            user.ActiveFocus = this;
        LocalEditingStarted?.Invoke(this);
    }

    /// <summary>
    /// Changes the text while editing.
    /// </summary>
    public void Edit(string text)
    {
        Text.Value = text;
        LocalEditingChanged?.Invoke(this);
    }

    /// <summary>
    /// Submits the text, which also finishes editing.
    /// </summary>
    public void Submit()
    {
        LocalSubmitPressed?.Invoke(this);
        FinishEditing();
    }

    /// <summary>
    /// Stops editing and gives the focus back.
    /// </summary>
    public void FinishEditing()
    {
        if (World.LocalUser is { } user && user.ActiveFocus == this)
            user.ActiveFocus = null;
        LocalEditingFinished?.Invoke(this);
    }
}
