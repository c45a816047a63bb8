// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;
using FrooxEngine.CommonAvatar;
using Renderite.Shared;

namespace FrooxEngine;

/// <summary>
/// How a user's voice is heard.
/// </summary>
public enum VoiceMode
{
    Mute,
    Whisper,
    Normal,
    Shout,
    Broadcast,
}

/// <summary>
/// Someone in a world: ids, name, status flags a host sets, a root in the hierarchy and components
/// of their own.
/// </summary>
public class User : IWorldElement
{
    private readonly List<UserComponent> components = new();

    internal User(World world, string userName, string userId, string machineId)
    {
        World = world;
        UserName = userName;
        UserID = userId;
        MachineID = machineId;
    }

    public World World { get; }

    public bool IsRemoved { get; internal set; }

    public string UserID { get; set; }

    public string UserName { get; set; }

    public string MachineID { get; set; }

    /// <summary>
    /// The user's root in the world's hierarchy; null once the user left.
    /// </summary>
    public UserRoot? Root { get; internal set; }

    public bool IsLocalUser => World.LocalUser == this;

    public bool IsHost => World.HostUser == this;

    // Status a host sets

    public bool IsPresentInWorld { get; set; } = true;
    public bool IsPresent { get; set; } = true;
    public bool IsPresentInHeadset { get; set; }
    public bool VR_Active { get; set; }
    public bool EditMode { get; set; }
    public bool IsLagging { get; set; }
    public bool IsPatron { get; set; }
    public bool IsSilenced { get; set; }
    public bool AreAppFacetsOpened { get; set; }
    public bool IsAppDashOpened { get; set; }
    public bool IsPlatformDashOpened { get; set; }
    public bool RecordingVoiceMessage { get; set; }
    public VoiceMode ActiveVoiceMode { get; set; } = VoiceMode.Normal;
    public Chirality Primaryhand { get; set; } = Chirality.Right;

    // Focus and anchoring

    /// <summary>
    /// What the user's keyboard input goes to, if anything.
    /// </summary>
    public IFocusable? ActiveFocus { get; set; }

    public IFocusable? GetActiveFocus() => ActiveFocus is IWorldElement { IsRemoved: true } ? null : ActiveFocus;

    public bool HasActiveFocus() => GetActiveFocus() != null;

    /// <summary>
    /// The anchor holding the user, if any; set by <see cref="AvatarAnchor"/>.
    /// </summary>
    public IAvatarAnchor? CurrentAnchor { get; internal set; }

    public bool IsAnchored() => CurrentAnchor != null;

    // Components

    public IReadOnlyList<UserComponent> Components => components;

    /// <summary>
    /// Attaches a component to the user; <paramref name="setup"/> runs before it is told it is attached.
    /// </summary>
    public T AttachComponent<T>(Action<T>? setup = null) where T : UserComponent, new()
    {
        var component = new T();
        component.Attach(null, World);
        component.User = this;
        components.Add(component);
        setup?.Invoke(component);
        component.OnAttach();
        return component;
    }

    public T? GetComponent<T>(Predicate<T>? filter = null) where T : class
    {
        foreach (var component in components)
            if (component is T match && !component.IsRemoved && (filter == null || filter(match)))
                return match;
        return null;
    }

    public override string ToString() => $"User {UserName} ({UserID})";
}

/// <summary>
/// Body queries on a user that also take a null user, as nodes pass on a user input that yields null.
/// </summary>
public static class UserExtensions
{
    /// <summary>
    /// The slot tracking a body node of the user: the root's own head, hand, controller and foot slots
    /// first, then a matching slot of the equipped avatar; null for a null user.
    /// </summary>
    public static Slot? GetBodyNodeSlot(this User? user, BodyNode node)
    {
        var root = user?.Root;
        if (root == null)
            return null;
        Slot? slot = node switch
        {
            BodyNode.Root => root.Slot,
            BodyNode.Head or BodyNode.View => root.HeadSlot,
            BodyNode.LeftHand => root.LeftHandSlot,
            BodyNode.RightHand => root.RightHandSlot,
            BodyNode.LeftController => root.LeftControllerSlot ?? root.LeftHandSlot,
            BodyNode.RightController => root.RightControllerSlot ?? root.RightHandSlot,
            BodyNode.LeftFoot => root.LeftFootSlot,
            BodyNode.RightFoot => root.RightFootSlot,
            _ => null,
        };
        return slot ?? root.Slot.FindSlotForNodeInChildren(node)?.Slot;
    }
}

/// <summary>
/// The component at the top of a user's hierarchy, with the slots that track the user's body.
/// </summary>
public class UserRoot : Component
{
    public User ActiveUser { get; internal set; } = null!;

    public Slot? HeadSlot { get; set; }
    public Slot? LeftHandSlot { get; set; }
    public Slot? RightHandSlot { get; set; }
    public Slot? LeftControllerSlot { get; set; }
    public Slot? RightControllerSlot { get; set; }
    public Slot? LeftFootSlot { get; set; }
    public Slot? RightFootSlot { get; set; }

    /// <summary>
    /// The scale the user has with their avatar at its natural size.
    /// </summary>
    public float DefaultScale { get; set; } = 1f;

    /// <summary>
    /// The uniform scale of the root slot.
    /// </summary>
    public float UserScale => Slot.LocalScale.x;

    /// <summary>
    /// A component of the user's hierarchy, found below the root slot.
    /// </summary>
    public T? GetRegisteredComponent<T>(Predicate<T>? filter = null) where T : class =>
        Slot.GetComponentInChildren(filter);

    /// <summary>
    /// Scales the root slot uniformly to <paramref name="scale"/>, over <paramref name="time"/>
    /// seconds of world updates; the task ends when the scale is reached.
    /// </summary>
    public Task SetUserScale(float scale, float time)
    {
        float from = UserScale;
        if (time <= 0f)
        {
            Slot.LocalScale = new float3(scale, scale, scale);
            return Task.CompletedTask;
        }
        var done = new TaskCompletionSource();
        float elapsed = 0f;
        World.RunEachUpdate(delta =>
        {
            if (IsRemoved)
            {
                done.TrySetResult();
                return false;
            }
            elapsed += delta;
            float value = from + (scale - from) * Math.Min(elapsed / time, 1f);
            Slot.LocalScale = new float3(value, value, value);
            if (elapsed < time)
                return true;
            done.TrySetResult();
            return false;
        });
        return done.Task;
    }
}
