// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using Elements.Core;
using Renderite.Shared;

namespace FrooxEngine;

/// <summary>
/// Raised on a collider about another one it touches.
/// </summary>
public delegate void ContactEvent(ICollider collider, ICollider other);

/// <summary>
/// A physical shape that reports contacts.
/// </summary>
public interface ICollider : IComponent
{
    event ContactEvent ContactStart;
    event ContactEvent ContactStay;
    event ContactEvent ContactEnd;
}

/// <summary>
/// A collider; the stand-in simulates no physics, so a host reports contacts with
/// <see cref="StartContact"/>, <see cref="StayContact"/> and <see cref="EndContact"/>.
/// </summary>
public class Collider : Component, ICollider
{
    public event ContactEvent? ContactStart;
    public event ContactEvent? ContactStay;
    public event ContactEvent? ContactEnd;

    public void StartContact(ICollider other) => ContactStart?.Invoke(this, other);

    public void StayContact(ICollider other) => ContactStay?.Invoke(this, other);

    public void EndContact(ICollider other) => ContactEnd?.Invoke(this, other);
}

/// <summary>
/// Where a ray met a collider.
/// </summary>
public struct RaycastHit
{
    public ICollider? Collider;
    public float3 Point;
    public float3 Normal;
    public float Distance;
    public int TriangleIndex;
}

/// <summary>
/// A character moved by physics: velocity, gravity and the ground it stands on.
/// </summary>
public class CharacterController : Component
{
    public readonly Sync<float3> Gravity = new(new float3(0f, -9.81f, 0f));

    /// <summary>
    /// The gravity the character feels; the stand-in has no gravity zones, so it is <see cref="Gravity"/>.
    /// </summary>
    public float3 ActualGravity => Gravity.Value;

    public float3 LinearVelocity { get; set; }

    public float Mass { get; set; } = 1f;

    /// <summary>
    /// The collider the character stands on, or null in the air; set by a host.
    /// </summary>
    public ICollider? CurrentGround { get; set; }

    /// <summary>
    /// Changes the velocity by an impulse, divided by the mass unless <paramref name="ignoreMass"/>.
    /// </summary>
    public void ApplyImpulse(in float3 impulse, bool ignoreMass = false) =>
        LinearVelocity += ignoreMass ? impulse : impulse / Mass;

    /// <summary>
    /// Applies a force for the duration of one world update.
    /// </summary>
    public void ApplyForce(in float3 force, bool ignoreMass = false) =>
        ApplyImpulse(force * World.Time.Delta, ignoreMass);
}

/// <summary>
/// The kind of movement a locomotion module offers.
/// </summary>
public enum LocomotionArchetype
{
    Walking,
    Flying,
    NoClip,
    Teleport,
    Other,
}

/// <summary>
/// A way for a user to move.
/// </summary>
public interface ILocomotionModule
{
    LocomotionArchetype LocomotionArchetype { get; }
}

/// <summary>
/// A locomotion module that moves a character controller.
/// </summary>
public interface IPhysicalLocomotion : ILocomotionModule
{
    CharacterController CharacterController { get; }
}

/// <summary>
/// Picks the locomotion module a user moves with.
/// </summary>
public class LocomotionController : Component
{
    public ILocomotionModule? ActiveModule { get; set; }
}

/// <summary>
/// Raised when a body node grips with a locomotion module.
/// </summary>
public delegate void GripEvent(ILocomotionModule module, BodyNode node);

/// <summary>
/// Something a user can grip to move; a host reports grips with <see cref="BeginGrip"/>.
/// </summary>
public class LocomotionGrip : Component
{
    public event GripEvent? LocalGripBegin;

    public void BeginGrip(ILocomotionModule module, BodyNode node) => LocalGripBegin?.Invoke(module, node);
}

/// <summary>
/// Walking, climbing and the like with a character controller; a host reports the hands' grips.
/// </summary>
public class PhysicalLocomotion : Component, IPhysicalLocomotion
{
    /// <summary>
    /// Raised about a hand gripping or letting go of a slot at a point.
    /// </summary>
    public delegate void HandGripHandler(Slot slot, float3 point, Chirality hand);

    public event HandGripHandler? LocalGripBegin;
    public event HandGripHandler? LocalGripEnd;

    public LocomotionArchetype LocomotionArchetype { get; set; } = LocomotionArchetype.Walking;

    public CharacterController CharacterController { get; set; } = null!;

    public void BeginGrip(Slot slot, float3 point, Chirality hand) => LocalGripBegin?.Invoke(slot, point, hand);

    public void EndGrip(Slot slot, float3 point, Chirality hand) => LocalGripEnd?.Invoke(slot, point, hand);
}

/// <summary>
/// Raised about a foot touching the ground.
/// </summary>
public delegate void FootstepEventHandler(Chirality side, float3 position, floatQ rotation, float3 impactVelocity, bool hasLanded, RaycastHit hit);

/// <summary>
/// Reports the local user's footsteps.
/// </summary>
public interface IFootstepEventRelay
{
    event FootstepEventHandler OnLocalFootstep;
}

/// <summary>
/// Relays footsteps a host reports with <see cref="Footstep"/>.
/// </summary>
public class FootstepEventRelay : Component, IFootstepEventRelay
{
    public event FootstepEventHandler? OnLocalFootstep;

    public void Footstep(Chirality side, float3 position, floatQ rotation, float3 impactVelocity, bool hasLanded, RaycastHit hit) =>
        OnLocalFootstep?.Invoke(side, position, rotation, impactVelocity, hasLanded, hit);
}
