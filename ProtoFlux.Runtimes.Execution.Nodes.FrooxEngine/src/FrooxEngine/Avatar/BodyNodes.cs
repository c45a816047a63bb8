/*
 * Resolves the slot for a body node, either on a user's avatar or by searching under any slot. The
 * first node uses the local user when Source is unconnected. The second tries a biped rig bone
 * first and then an avatar object slot.
 */
using FrooxEngine;
using FrooxEngine.CommonAvatar;
using FrooxEngine.ProtoFlux;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Avatar{
    [NodeCategory("Avatars/Body Nodes")]
    public class BodyNodeSlot : ObjectFunctionNode<FrooxEngineContext, Slot>
    {
        public ObjectArgument<User> Source;
        public ValueArgument<BodyNode> Node;

        protected override Slot Compute(FrooxEngineContext context)
        {
            User user;
            // An unconnected Source means the local user. This checks the wiring, not the value
            // that would be read.
            if (this.Source.Source == null)
                user = context.World.LocalUser;
            else
                user = 0.ReadObject<User>(context);
            BodyNode node = 1.ReadValue<BodyNode>(context);
            return user.GetBodyNodeSlot(node);
        }
    }

    [NodeCategory("Avatars/Body Nodes")]
    public class BodyNodeSlotInChildren : ObjectFunctionNode<FrooxEngineContext, Slot>
    {
        public ObjectArgument<Slot> Source;
        public ValueArgument<BodyNode> Node;

        protected override Slot Compute(FrooxEngineContext context)
        {
            Slot root = 0.ReadObject<Slot>(context);
            BodyNode node = 1.ReadValue<BodyNode>(context);
            if (root == null || node == BodyNode.NONE)
                return (Slot)null;
            // Rig bones take priority. TryGetBone runs only when a BipedRig exists under root, and
            // a null result falls through to the avatar object search.
            Slot slot = root.GetComponentInChildren<BipedRig>(null, false, false)?.TryGetBone(node);
            if (slot != null)
                return slot;
            AvatarObjectSlot slotForNodeInChildren = root.FindSlotForNodeInChildren(node);
            return slotForNodeInChildren == null ? (Slot)null : slotForNodeInChildren.Slot;
        }
    }
}
