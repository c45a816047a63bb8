// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FrooxEngine.CommonAvatar;

/// <summary>
/// Raised by an anchor about a user.
/// </summary>
public delegate void AvatarAnchorUserEvent(AvatarAnchor anchor, User user);

/// <summary>
/// A place a user can be anchored to, such as a seat.
/// </summary>
public interface IAvatarAnchor
{
    bool IsOccupied { get; }
    User? AnchoredUser { get; }
    void Anchor(User user);
    void Release();
}

/// <summary>
/// Anchors users; while a user is anchored, <see cref="LocalUserStay"/> is raised on every world update.
/// </summary>
public class AvatarAnchor : Component, IAvatarAnchor
{
    public event AvatarAnchorUserEvent? LocalUserAnchored;
    public event AvatarAnchorUserEvent? LocalUserReleased;
    public event AvatarAnchorUserEvent? LocalUserStay;

    public User? AnchoredUser { get; private set; }

    public bool IsOccupied => AnchoredUser != null;

    /// <summary>
    /// Anchors the user here, releasing them from any other anchor first.
    /// </summary>
    public void Anchor(User user)
    {
        if (AnchoredUser == user)
            return;
        Release();
        user.CurrentAnchor?.Release();
        AnchoredUser = user;
        user.CurrentAnchor = this;
        LocalUserAnchored?.Invoke(this, user);
        World.RunEachUpdate(_ =>
        {
            if (AnchoredUser != user || IsRemoved)
                return false;
            LocalUserStay?.Invoke(this, user);
            return true;
        });
    }

    public void Release()
    {
        var user = AnchoredUser;
        if (user == null)
            return;
        AnchoredUser = null;
        if (user.CurrentAnchor == this)
            user.CurrentAnchor = null;
        LocalUserReleased?.Invoke(this, user);
    }

    protected internal override void OnDestroy() => Release();
}

/// <summary>
/// Puts avatars on a user: lives under the user's root.
/// </summary>
public class AvatarManager : Component
{
    /// <summary>
    /// The root of the avatar the user wears.
    /// </summary>
    public Slot? CurrentAvatar { get; private set; }

    /// <summary>
    /// Moves the avatar under the user's root, to its origin; the avatar worn before is destroyed
    /// when <paramref name="destroyOld"/> is set, and else moved back under the world root.
    /// <paramref name="isDefault"/> and <paramref name="silent"/> change nothing in the stand-in.
    /// </summary>
    public void Equip(Slot avatarRoot, bool isDefault, bool destroyOld, bool silent)
    {
        var old = CurrentAvatar;
        if (old == avatarRoot)
            return;
        if (old != null && !old.IsRemoved)
        {
            if (destroyOld)
                old.Destroy();
            else
                old.SetParent(World.RootSlot);
        }
        var userRoot = Slot.ActiveUserRoot?.Slot ?? Slot;
        avatarRoot.SetParent(userRoot, false);
        avatarRoot.LocalPosition = float3.Zero;
        avatarRoot.LocalRotation = floatQ.Identity;
        CurrentAvatar = avatarRoot;
    }
}

public static class AvatarManagerHelper
{
    public static IAvatarAnchor? GetCurrentAnchor(User user) => user.CurrentAnchor;

    public static float GetDefaultScale(User user) => user.Root != null ? GetDefaultScale(user.Root) : 1f;

    public static float GetDefaultScale(UserRoot root) => root.DefaultScale;
}

/// <summary>
/// Marks a slot of an avatar as following a body node.
/// </summary>
public class AvatarObjectSlot : Component
{
    public readonly Sync<BodyNode> Node = new(BodyNode.NONE);
}

/// <summary>
/// The bones of a humanoid avatar, by body node.
/// </summary>
public class BipedRig : Component
{
    private readonly Dictionary<BodyNode, Slot> bones = new();

    public void SetBone(BodyNode node, Slot? bone)
    {
        if (bone == null)
            bones.Remove(node);
        else
            bones[node] = bone;
    }

    public Slot? TryGetBone(BodyNode node) => bones.TryGetValue(node, out var bone) && !bone.IsRemoved ? bone : null;
}

/// <summary>
/// Points at what poses a user's fingers.
/// </summary>
public class AvatarFingerPoseInfo : Component
{
    public readonly SyncRef<IFingerPoseSourceComponent> FingerPoseSource = new();
}
