// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FrooxEngine.ProtoFlux;

namespace FrooxEngine;

/// <summary>
/// A world: a hierarchy of slots under <see cref="RootSlot"/>, the users in it, its time, input and
/// focus, and the node groups it runs. Nothing happens by itself: a host advances the world with
/// <see cref="Update"/>, which moves time on, runs what waits for updates and then the node groups.
/// </summary>
public partial class World
{
    private static readonly AsyncLocal<World?> current = new();

    private readonly List<User> users = new();
    private List<Func<float, bool>> eachUpdate = new();
    private List<(int remaining, Action continuation)> waiting = new();

    public World(string name = "World")
    {
        Name = name;
        RootSlot = new Slot(this, "Root", null);
        InputInterface = new InputInterface(this);
        Coroutines = new CoroutineManager();
        ProtoFlux = new ProtoFluxController(this);
        current.Value = this;
    }

    /// <summary>
    /// The world being updated on this flow of execution, or else the world created last on it; what
    /// <see cref="Updates"/> and <see cref="NextUpdate"/> wait on.
    /// </summary>
    public static World? Current => current.Value;

    public string Name { get; set; }

    public Slot RootSlot { get; }

    public TimeController Time { get; } = new();

    public InputInterface InputInterface { get; }

    /// <summary>
    /// Where input groups are registered; the same object as <see cref="InputInterface"/>.
    /// </summary>
    public InputInterface Input => InputInterface;

    public CoroutineManager Coroutines { get; }

    public ProtoFluxController ProtoFlux { get; }

    public Engine Engine { get; } = new();

    /// <summary>
    /// How the world is focused for the local user; keyboard nodes read input only when focused.
    /// </summary>
    public WorldFocus Focus { get; set; } = WorldFocus.Focused;

    public enum WorldFocus
    {
        Background,
        Focused,
        Overlay,
        PrivateOverlay,
    }

    /// <summary>
    /// Whether changes made now may be applied at once; events raised while it is false are handled
    /// only for nodes that name a user.
    /// </summary>
    public bool CanMakeSynchronousChanges { get; set; } = true;

    // Users

    public IReadOnlyList<User> AllUsers => users;

    public User? LocalUser { get; private set; }

    public User? HostUser { get; private set; }

    /// <summary>
    /// The slot the local user's root is under; the root slot when there is no local user.
    /// </summary>
    public Slot LocalUserSpace => LocalUser?.Root?.Slot.Parent ?? RootSlot;

    /// <summary>
    /// Adds a user with a root slot under the world root, holding head, hand and foot slots.
    /// </summary>
    public User AddUser(string userName, bool isLocal = false, bool isHost = false, string? userId = null, string? machineId = null)
    {
        var user = new User(this, userName, userId ?? $"U-{userName}", machineId ?? $"M-{users.Count}");
        users.Add(user);
        if (isLocal)
            LocalUser = user;
        if (isHost)
            HostUser = user;
        var slot = RootSlot.AddSlot($"User {userName}");
        var root = slot.AttachComponent<UserRoot>(r => r.ActiveUser = user);
        root.HeadSlot = slot.AddSlot("Head");
        root.HeadSlot.LocalPosition = new Elements.Core.float3(0f, 1.7f, 0f);
        root.LeftHandSlot = slot.AddSlot("Left Hand");
        root.LeftHandSlot.LocalPosition = new Elements.Core.float3(-0.3f, 1.2f, 0.2f);
        root.RightHandSlot = slot.AddSlot("Right Hand");
        root.RightHandSlot.LocalPosition = new Elements.Core.float3(0.3f, 1.2f, 0.2f);
        root.LeftFootSlot = slot.AddSlot("Left Foot");
        root.LeftFootSlot.LocalPosition = new Elements.Core.float3(-0.1f, 0f, 0f);
        root.RightFootSlot = slot.AddSlot("Right Foot");
        root.RightFootSlot.LocalPosition = new Elements.Core.float3(0.1f, 0f, 0f);
        user.Root = root;
        return user;
    }

    /// <summary>
    /// Takes a user out of the world with their root slot.
    /// </summary>
    public void RemoveUser(User user)
    {
        if (!users.Remove(user))
            return;
        user.CurrentAnchor?.Release();
        user.Root?.Slot.Destroy();
        user.Root = null;
        user.IsRemoved = true;
        if (LocalUser == user)
            LocalUser = null;
        if (HostUser == user)
            HostUser = null;
    }

    // Updates

    /// <summary>
    /// Runs one update: time moves on by <paramref name="delta"/> seconds, actions registered with
    /// <see cref="RunEachUpdate"/> run, waits on updates that are over resume, the node groups run
    /// their updates, changes and events, and the input's per-update state is cleared.
    /// </summary>
    public void Update(float delta = 1f / 60f)
    {
        var previous = current.Value;
        current.Value = this;
        try
        {
            Time.Advance(delta);

            var actions = eachUpdate;
            eachUpdate = new();
            foreach (var action in actions)
                if (action(delta))
                    eachUpdate.Add(action);

            var waits = waiting;
            waiting = new();
            foreach (var (remaining, continuation) in waits)
            {
                if (remaining <= 1)
                    continuation();
                else
                    waiting.Add((remaining - 1, continuation));
            }

            ProtoFlux.Update();
            InputInterface.EndUpdate();
        }
        finally
        {
            current.Value = previous;
        }
    }

    /// <summary>
    /// Runs the action on every update, with the update's delta, for as long as it returns true.
    /// </summary>
    public void RunEachUpdate(Func<float, bool> action) => eachUpdate.Add(action);

    /// <summary>
    /// Runs the continuation during the update <paramref name="updates"/> updates from now.
    /// </summary>
    public void RunAfterUpdates(int updates, Action continuation) => waiting.Add((updates, continuation));
}

/// <summary>
/// A world's time, moved on by <see cref="World.Update"/>.
/// </summary>
public class TimeController
{
    /// <summary>
    /// Seconds the last update took.
    /// </summary>
    public float Delta { get; private set; }

    /// <summary>
    /// Seconds of updates since the world was created.
    /// </summary>
    public double WorldTime { get; private set; }

    /// <summary>
    /// The index of the current update, counting from 1, so that a node's store that is still
    /// empty (0) never reads as the current update.
    /// </summary>
    public int LocalUpdateIndex { get; private set; } = 1;

    internal void Advance(float delta)
    {
        Delta = delta;
        WorldTime += delta;
        LocalUpdateIndex++;
    }
}

/// <summary>
/// Starts tasks that belong to a world.
/// </summary>
public class CoroutineManager
{
    /// <summary>
    /// Starts the task; it runs until its first wait right away.
    /// </summary>
    public Task StartTask(Func<Task> task) => task();
}

/// <summary>
/// Waits for a number of world updates: <c>await new Updates(3)</c> resumes during the third update
/// of <see cref="World.Current"/> from now.
/// </summary>
public readonly struct Updates
{
    public readonly int Count;

    public Updates(int count)
    {
        Count = count;
    }

    public UpdatesAwaiter GetAwaiter() => new(World.Current, Count);
}

/// <summary>
/// Waits for the next world update: <c>await default(NextUpdate)</c>.
/// </summary>
public readonly struct NextUpdate
{
    public UpdatesAwaiter GetAwaiter() => new(World.Current, 1);
}

public readonly struct UpdatesAwaiter : System.Runtime.CompilerServices.INotifyCompletion
{
    private readonly World? world;
    private readonly int count;

    public UpdatesAwaiter(World? world, int count)
    {
        this.world = world;
        this.count = count;
    }

    public bool IsCompleted => count <= 0;

    public void OnCompleted(Action continuation)
    {
        if (world == null)
            throw new InvalidOperationException("Waiting for updates needs a world: create one or run inside its update");
        world.RunAfterUpdates(count, continuation);
    }

    public void GetResult()
    {
    }
}

/// <summary>
/// The program that runs worlds: calendar events.
/// </summary>
public class Engine
{
    /// <summary>
    /// Where the date comes from; a host may fix it.
    /// </summary>
    public static Func<DateTime> Clock { get; set; } = () => DateTime.Now;

    /// <summary>
    /// Whether the current date passes the test.
    /// </summary>
    public static bool IsEventActive(Func<DateTime, bool> isActive) => isActive(Clock());

    public bool IsAprilFools => IsEventActive(t => t.Month == 4 && t.Day == 1);

    public bool IsPrideMonth => IsEventActive(t => t.Month == 6);

    public bool IsHalloween => IsEventActive(t => t.Month == 10 && t.Day == 31);
}

/// <summary>
/// The private space the local user's menus live in, beside the worlds.
/// </summary>
public static class Userspace
{
    /// <summary>
    /// Whether keyboard input goes to the private space rather than to worlds.
    /// </summary>
    public static bool HasFocus { get; set; }
}
