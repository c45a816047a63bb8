/*
 * Exercises engine nodes against a live scene. Each test builds an EngineGraph, adds slots or
 * users to its World, wires node inputs by port name with Connect, and evaluates outputs through
 * g.Runtime with a context from g.Context(). Some tests call Host, with or without a slot, before
 * making the context; the nearest-user search starts from that slot. Inputs made with g.Value or
 * g.Object are changed with SetValue between evaluations. Each later evaluation is expected to see
 * the new value without any rewiring.
 */
using Elements.Assets;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Assets;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Avatar;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Avatar.BodyNodes;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Transform;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Users;
using Renderite.Shared;
using Xunit;

namespace ProtoFlux.Tests;

/// <summary>
/// Engine nodes that read and change the scene, run by a group hosted in a world of the stand-in.
/// </summary>
public class EngineSceneTests
{
    /// <summary>
    /// Box gets three children A, B and C. Index 1 picks B, while 3 and -1 fall outside 0..2. For
    /// those the child is expected to be null, and the nodes fed from it (parent and name) are
    /// expected to give null too instead of failing.
    /// </summary>
    [Fact]
    public void SlotNodesReadChildrenParentNameTagAndCount()
    {
        var g = new EngineGraph();
        var box = g.World.RootSlot.AddSlot("Box");
        box.Tag = "crate";
        foreach (var letter in new[] { "A", "B", "C" })
            box.AddSlot(letter);
        var boxIn = g.Object(box);
        var index = g.Value(1);
        var child = g.Add<GetChild>();
        var parent = g.Add<GetParentSlot>();
        var name = g.Add<GetSlotName>();
        var tag = g.Add<GetTag>();
        var count = g.Add<ChildrenCount>();
        g.Connect(child, "Instance", boxIn);
        g.Connect(child, "ChildIndex", index);
        // Parent and name read the looked-up child rather than the box, so they show whether a
        // null child passes through as null.
        g.Connect(parent, "Instance", child);
        g.Connect(name, "Instance", child);
        g.Connect(tag, "Instance", boxIn);
        g.Connect(count, "Instance", boxIn);
        g.Host(box);
        var context = g.Context();

        Assert.Same(box[1], g.Runtime.EvaluateObject<Slot>(child, context));
        Assert.Equal("B", g.Runtime.EvaluateObject<string>(name, context));
        Assert.Same(box, g.Runtime.EvaluateObject<Slot>(parent, context));
        Assert.Equal("crate", g.Runtime.EvaluateObject<string>(tag, context));
        Assert.Equal(3, g.Runtime.EvaluateValue<int>(count, context));

        // Index 3 is one past the last child C, so GetChild yields null here.
        index.SetValue(3);
        Assert.Null(g.Runtime.EvaluateObject<Slot>(child, context));
        Assert.Null(g.Runtime.EvaluateObject<string>(name, context));
        Assert.Null(g.Runtime.EvaluateObject<Slot>(parent, context));
        index.SetValue(-1);
        Assert.Null(g.Runtime.EvaluateObject<Slot>(child, context));

        // Adding D makes the same index 3 valid. Count becomes 4 and the name node now gives D, so
        // each evaluation reads the current children.
        box.AddSlot("D");
        index.SetValue(3);
        Assert.Equal(4, g.Runtime.EvaluateValue<int>(count, context));
        Assert.Equal("D", g.Runtime.EvaluateObject<string>(name, context));
    }

    /// <summary>
    /// Scales compose down the hierarchy, including the Instance slot's own scale. With child 2 and
    /// parent 3, a local scale of 1 in the child's space is 1·2·3 = 6 globally, and a global scale
    /// of 12 becomes 12 / 6 = 2 locally.
    /// </summary>
    [Fact]
    public void TransformNodesFollowTheParentAndASetLocalScale()
    {
        var g = new EngineGraph();
        var parent = g.World.RootSlot.AddSlot("Parent");
        var child = parent.AddSlot("Child");
        var other = g.World.RootSlot.AddSlot("Other");
        var childIn = g.Object(child);
        var toGlobal = g.Add<LocalScaleToGlobal>();
        var toLocal = g.Add<GlobalScaleToLocal>();
        var between = g.Add<TransformScale>();
        var rotation = g.Add<TransformRotation>();
        g.Connect(toGlobal, "Instance", childIn);
        g.Connect(toGlobal, "LocalScale", g.Value(float3.One));
        g.Connect(toLocal, "Instance", childIn);
        g.Connect(toLocal, "GlobalScale", g.Value(new float3(12f, 12f, 12f)));
        g.Connect(between, "FromSpace", childIn);
        g.Connect(between, "ToSpace", g.Object(other));
        g.Connect(between, "SourceScale", g.Value(float3.One));
        g.Connect(rotation, "FromSpace", childIn);
        g.Connect(rotation, "SourceRotation", g.Value(floatQ.Identity));
        g.Host();
        var context = g.Context();

        // Before any scale is set, every slot has scale 1, so the conversion returns One
        // unchanged.
        Assert.Equal(float3.One, g.Runtime.EvaluateValue<float3>(toGlobal, context));

        child.LocalScale = new float3(2f, 2f, 2f);
        parent.LocalScale = new float3(3f, 3f, 3f);
        // The parent's 90-degree turn about Up is expected to reach TransformRotation. That node
        // has no ToSpace connected, so the result is the global rotation of an identity source in
        // the child's space.
        parent.LocalRotation = floatQ.AxisAngle(float3.Up, 90f);
        other.LocalScale = new float3(4f, 4f, 4f);
        Assert.Equal(new float3(6f, 6f, 6f), g.Runtime.EvaluateValue<float3>(toGlobal, context));
        Assert.Equal(new float3(2f, 2f, 2f), g.Runtime.EvaluateValue<float3>(toLocal, context));
        // TransformScale goes from the child's space (global scale 6) to Other's space (scale 4):
        // 1 · 6 / 4 = 1.5.
        Assert.Equal(new float3(1.5f, 1.5f, 1.5f), g.Runtime.EvaluateValue<float3>(between, context));
        Assert.True(MathX.Approximately(floatQ.AxisAngle(float3.Up, 90f), g.Runtime.EvaluateValue<floatQ>(rotation, context)));
    }

    /// <summary>
    /// Only the first user is local and carries a user ID, and only the second is flagged as host.
    /// LocalUser feeds the name and ID nodes, while IsUserHost reads a separate object input so the
    /// user can be swapped.
    /// </summary>
    [Fact]
    public void UserNodesGiveTheLocalUsersNameAndIdAndWhoHosts()
    {
        var g = new EngineGraph();
        var alice = g.World.AddUser("Alice", isLocal: true, userId: "U-alice");
        var bob = g.World.AddUser("Bob", isHost: true);
        var local = g.Add<LocalUser>();
        var name = g.Add<UserUsername>();
        var id = g.Add<UserUserID>();
        var isHost = g.Add<IsUserHost>();
        var someone = g.Object(alice);
        g.Connect(name, "User", local);
        g.Connect(id, "User", local);
        g.Connect(isHost, "User", someone);
        g.Host();
        var context = g.Context();

        Assert.Same(alice, g.Runtime.EvaluateObject<User>(local, context));
        Assert.Equal("Alice", g.Runtime.EvaluateObject<string>(name, context));
        Assert.Equal("U-alice", g.Runtime.EvaluateObject<string>(id, context));
        Assert.False(g.Runtime.EvaluateValue<bool>(isHost, context));
        // Swapping the input to the host user makes IsUserHost true on the next evaluation.
        someone.SetValue(bob);
        Assert.True(g.Runtime.EvaluateValue<bool>(isHost, context));
    }

    /// <summary>
    /// OtherSide swaps left and right, finger tips included. Head has no side and comes back as
    /// itself.
    /// </summary>
    [Fact]
    public void AvatarNodesMirrorBodyNodesAndFindTheNearestUser()
    {
        var g = new EngineGraph();
        var node = g.Value(BodyNode.LeftHand);
        var otherSide = g.Add<OtherSide>();
        g.Connect(otherSide, "Node", node);
        var alice = g.World.AddUser("Alice", isLocal: true);
        var bob = g.World.AddUser("Bob");
        // The non-local user's root sits at x = 5 and the probe at (4, 1.7, 0). The expected
        // distance of 1 puts that user's head level with the probe. The local user's head, at the
        // origin, is 4 away.
        bob.Root!.Slot.LocalPosition = new float3(5f, 0f, 0f);
        var probe = g.World.RootSlot.AddSlot("Probe");
        probe.LocalPosition = new float3(4f, 1.7f, 0f);
        var nearest = g.Add<NearestUserHead>();
        g.Host(probe);
        var context = g.Context();

        Assert.Equal(BodyNode.RightHand, g.Runtime.EvaluateValue<BodyNode>(otherSide, context));
        node.SetValue(BodyNode.RightIndexFinger_Tip);
        Assert.Equal(BodyNode.LeftIndexFinger_Tip, g.Runtime.EvaluateValue<BodyNode>(otherSide, context));
        node.SetValue(BodyNode.Head);
        Assert.Equal(BodyNode.Head, g.Runtime.EvaluateValue<BodyNode>(otherSide, context));

        // No Reference: the search starts from the slot the group is hosted on, before any update.
        Assert.Same(bob, g.Runtime.EvaluateObject<User>(nearest.User, context));
        Assert.Same(bob.Root.HeadSlot, g.Runtime.EvaluateObject<Slot>(nearest.Slot, context));
        Assert.Equal(1f, g.Runtime.EvaluateValue<float>(nearest.Distance, context), 5);

        // Moving Bob's root moves his head; the result is kept for the rest of the update.
        bob.Root.Slot.LocalPosition = new float3(10f, 0f, 0f);
        // Right after the move, the other user's head is 6 away and the local one's is 4, yet the
        // same user is still returned until World.Update runs.
        Assert.Same(bob, g.Runtime.EvaluateObject<User>(nearest.User, context));
        g.World.Update();
        // After the update, the local user at distance 4 is nearer than the moved user at 6.
        Assert.Same(alice, g.Runtime.EvaluateObject<User>(nearest.User, context));
        Assert.Equal(4f, g.Runtime.EvaluateValue<float>(nearest.Distance, context), 5);
    }

    /// <summary>
    /// BodyNodeSlot with no Source falls back to the local user's head. With Source connected to a
    /// null user it is expected to give null instead of that fallback, so connected-but-null
    /// behaves differently from unconnected.
    /// </summary>
    [Fact]
    public void BodyNodeSlotTakesTheLocalUserWhenUnconnectedAndPassesOnANullUser()
    {
        var g = new EngineGraph();
        var alice = g.World.AddUser("Alice", isLocal: true);
        var local = g.Add<BodyNodeSlot>();
        var connected = g.Add<BodyNodeSlot>();
        g.Connect(local, "Node", g.Value(BodyNode.Head));
        g.Connect(connected, "Node", g.Value(BodyNode.Head));
        g.Connect(connected, "Source", g.Object<User>(null!));
        // No Host call is made here; the local-user fallback works from the world's users alone.
        var context = g.Context();

        Assert.Same(alice.Root!.HeadSlot, g.Runtime.EvaluateObject<Slot>(local, context));
        Assert.Null(g.Runtime.EvaluateObject<Slot>(connected, context));
    }

    /// <summary>
    /// Tracks take indices in the order they are added, so Box/Height is 0 and Box/Label is 1. The
    /// find node's output drives the text sampler's TrackIndex.
    /// </summary>
    [Fact]
    public void AnimationTracksAreFoundByNameAndSampledAsTheirType()
    {
        var g = new EngineGraph();
        var height = new KeyframeAnimationTrack<float>();
        height.AddKeyframe(0f, 1f);
        height.AddKeyframe(1f, 3f);
        var label = new KeyframeAnimationTrack<string>();
        label.AddKeyframe(0f, "start");
        label.AddKeyframe(2f, "end");
        var data = new AnimationData();
        data.AddTrack("Box", "Height", height);
        data.AddTrack("Box", "Label", label);
        var animation = g.Object(new Animation { Data = data });
        var find = g.Add<FindAnimationTrackIndex>();
        g.Connect(find, "Animation", animation);
        g.Connect(find, "Node", g.Object("Box"));
        g.Connect(find, "Property", g.Object("Label"));
        // At time 1.5 the float track is past its last key (1 → 3) and gives 3. The string track,
        // with keys at 0 and 2, gives the earlier key, start.
        var time = g.Value(1.5f);
        var index = g.Value(0);
        var value = g.Add<SampleValueAnimationTrack<float>>();
        var text = g.Add<SampleObjectAnimationTrack<string>>();
        foreach (var node in new INode[] { value, text })
        {
            g.Connect(node, "Animation", animation);
            g.Connect(node, "Time", time);
        }
        g.Connect(value, "TrackIndex", index);
        g.Connect(text, "TrackIndex", find);
        var context = g.Context();

        Assert.Equal(1, g.Runtime.EvaluateValue<int>(find, context));
        Assert.Equal(3f, g.Runtime.EvaluateValue<float>(value, context));
        Assert.Equal("start", g.Runtime.EvaluateObject<string>(text, context));
        // At 0.5 the float sampler returns 1, the value of the key at time 0, not the 2 that a
        // linear blend of 1 and 3 would give.
        time.SetValue(0.5f);
        Assert.Equal(1f, g.Runtime.EvaluateValue<float>(value, context));
        // Index 1 is the string track, so the float sampler yields the default 0. Index 2 is past
        // both tracks and also yields 0.
        index.SetValue(1);
        Assert.Equal(0f, g.Runtime.EvaluateValue<float>(value, context));
        index.SetValue(2);
        Assert.Equal(0f, g.Runtime.EvaluateValue<float>(value, context));
    }
}
