/*
 * Equips a slot as a user's avatar through that user's avatar manager. It returns false and equips
 * nothing when the avatar root is missing or removed, the user is null, or the user has no root or
 * avatar manager.
 */
using System;
using FrooxEngine;
using FrooxEngine.CommonAvatar;
using FrooxEngine.ProtoFlux;
using Elements.Core;
using Elements.Assets;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Avatar {
    [NodeCategory("Avatars")]
    public class EquipAvatar : ActionBreakableFlowNode<FrooxEngineContext>
    {
        public ObjectInput<global::FrooxEngine.User> User;
        public ObjectInput<global::FrooxEngine.Slot> AvatarRoot;
        public ValueInput<bool> DestroyOld;
        protected override bool Do(FrooxEngineContext context)
        {
            Slot avatarRoot = AvatarRoot.Evaluate<Slot>(context, (Slot)null);
            if (avatarRoot == null || avatarRoot.IsRemoved)
                return false;
            // An unconnected User input defaults to the local user.
            global::FrooxEngine.User user = User.Evaluate<global::FrooxEngine.User>(context, context.World.LocalUser);
            if (user == null)
                return false;
            UserRoot root = user.Root;
            AvatarManager avatarManager = root != null ? root.GetRegisteredComponent<AvatarManager>((Predicate<AvatarManager>)(x => true)) : (AvatarManager)null;
            if (avatarManager == null)
                return false;
            // DestroyOld defaults to false, so the previous avatar is kept unless the input says
            // otherwise.
            avatarManager.Equip(avatarRoot, false, this.DestroyOld.Evaluate<bool>(context, false), false);
            return true;
        }
    }
}
