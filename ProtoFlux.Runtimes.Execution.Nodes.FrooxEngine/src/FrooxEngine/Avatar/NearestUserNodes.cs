/*
 * Finds the user whose tracked point is closest to a reference slot, with a head variant and a
 * hand variant. The base class scans every user in the world at most once per local update and
 * saves the winner in per-context stores. Later reads in the same update only copy those stores to
 * the outputs. Subclasses hook into the scan: Initialize seeds extra fields of the data struct,
 * UpdateNearest compares one user, StoreNearest saves the extra fields, and WriteOutputs publishes
 * them.
 */
using FrooxEngine;
using Elements.Core;
using Elements.Assets;
using Renderite.Shared;
using ProtoFlux.Core;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Avatar {
    [NodeCategory("Avatars")]
    public abstract class NearestUserNode<D> : VoidNode<FrooxEngineContext>, IMappableNode where D : struct, INearestData
    {
        public ObjectInput<Slot> Reference;
        public ObjectInput<User> IgnoreUser;
        public ValueInput<bool> IgnoreAFK;
        [ContinuouslyChanging]
        public readonly ObjectOutput<Slot> Slot;
        [ContinuouslyChanging]
        public readonly ObjectOutput<User> User;
        [ContinuouslyChanging]
        public readonly ValueOutput<float> Distance;
        /// <summary>
        /// Local update index of the last scan. Together with the three stores below, it caches
        /// results per context.
        /// </summary>
        private ValueStore<int> _cachedFrame;
        private ObjectStore<Slot> _slot;
        private ObjectStore<User> _user;
        private ValueStore<float> _distance;

        protected abstract void Initialize(ref D nearest, FrooxEngineContext context);

        protected abstract void UpdateNearest(
          User user,
          in float3 referencePos,
          ref D nearest,
          FrooxEngineContext context);

        protected abstract void StoreNearest(ref D nearest, FrooxEngineContext context);

        protected abstract void WriteOutputs(FrooxEngineContext context);

        protected override void ComputeOutputs(FrooxEngineContext context)
        {
            // Taking a ref lets the index be updated in place after the scan, so repeated output
            // reads within one update reuse the result instead of rescanning all users.
            ref int local = ref this._cachedFrame.Access((ExecutionContext)context);
            if (local != context.Time.LocalUpdateIndex)
            {
                this.ComputeData(context);
                local = context.Time.LocalUpdateIndex;
            }
            this.Slot.Write<Slot>(this._slot.Read((ExecutionContext)context), (ExecutionContext)context);
            this.User.Write<User>(this._user.Read((ExecutionContext)context), (ExecutionContext)context);
            this.Distance.Write<float>(this._distance.Read((ExecutionContext)context), (ExecutionContext)context);
            this.WriteOutputs(context);
        }

        private void ComputeData(FrooxEngineContext context)
        {
            // A missing reference falls back to the node's root slot container, and distances are
            // measured from that slot instead.
            Slot slot = this.Reference.Evaluate<Slot>(context, (Slot)null).FilterWorldElement<Slot>();
            if (slot == null)
                slot = context.GetRootSlotContainer((IMappableNode)this);
            User ignoreUser = this.IgnoreUser.Evaluate<User>(context, (User)null);
            bool ignoreAfk = this.IgnoreAFK.Evaluate<bool>(context, false);
            // Distance starts at float.MaxValue so any finite distance beats it. If no user
            // qualifies, Slot and User stay null and Distance stays float.MaxValue.
            D nearest = new D()
            {
                Distance = float.MaxValue
            };
            this.Initialize(ref nearest, context);
            // The reference position is read once, before the loop, and passed by in reference to
            // every comparison.
            float3 globalPosition = slot.GlobalPosition;
            foreach (User allUser in context.World.AllUsers)
            {
                // The ignored user is skipped. When IgnoreAFK is true, so is any user not present
                // in the world.
                if (allUser != ignoreUser && (!ignoreAfk || allUser.IsPresentInWorld))
                    this.UpdateNearest(allUser, in globalPosition, ref nearest, context);
            }
            this._slot.Write(nearest.Slot, (ExecutionContext)context);
            this._user.Write(nearest.User, (ExecutionContext)context);
            this._distance.Write(nearest.Distance, (ExecutionContext)context);
            // StoreNearest runs after the shared stores are written, letting a subclass persist
            // its own fields from the same struct.
            this.StoreNearest(ref nearest, context);
        }

        protected NearestUserNode()
        {
            this.Slot = new ObjectOutput<Slot>(this);
            this.User = new ObjectOutput<User>(this);
            this.Distance = new ValueOutput<float>(this);
        }
    }

    /// <summary>
    /// Compares the distance to each user's head slot, skipping users with no root or head slot. A
    /// strict less-than keeps the earlier user on ties.
    /// </summary>
    public class NearestUserHead : NearestUserNode<NearestUserHead.Data>
    {
        protected override void Initialize(ref NearestUserHead.Data nearest, FrooxEngineContext context)
        {
        }

        protected override void UpdateNearest(
          User user,
          in float3 referencePos,
          ref NearestUserHead.Data nearest,
          FrooxEngineContext context)
        {
            Slot slot = user.Root?.HeadSlot;
            if (slot == null)
                return;
            float distance = MathX.Distance(slot.GlobalPosition, referencePos);
            if ((double)distance >= (double)nearest.Distance)
                return;
            nearest.Distance = distance;
            nearest.User = user;
            nearest.Slot = slot;
        }

        protected override void StoreNearest(ref NearestUserHead.Data nearest, FrooxEngineContext context)
        {
        }

        protected override void WriteOutputs(FrooxEngineContext context)
        {
        }

        public struct Data : INearestData
        {
            public float Distance { get; set; }

            public User User { get; set; }

            public Slot Slot { get; set; }
        }
    }

    public class NearestUserHand : NearestUserNode<NearestUserHand.Data>
    {
        [DefaultValue(true)]
        public ValueInput<bool> GetLeft;
        [DefaultValue(true)]
        public ValueInput<bool> GetRight;
        [ContinuouslyChanging]
        public readonly ValueOutput<Chirality> Chirality;
        private ValueStore<Chirality> _chirality;

        /// <summary>
        /// The hand selection flags are read once per scan and carried in the struct, so inputs are
        /// not re-evaluated for every user. Chirality stays at the cast value -1 if no hand
        /// qualifies.
        /// </summary>
        protected override void Initialize(ref NearestUserHand.Data nearest, FrooxEngineContext context)
        {
            nearest.GetLeft = this.GetLeft.Evaluate<bool>(context, true);
            nearest.GetRight = this.GetRight.Evaluate<bool>(context, true);
            nearest.Chirality = (Chirality)(-1);
        }

        protected override void UpdateNearest(
          User user,
          in float3 referencePos,
          ref NearestUserHand.Data nearest,
          FrooxEngineContext context)
        {
            // For each side, the hand slot is preferred and the controller slot is the fallback.
            Slot left = user.Root?.LeftHandSlot ?? user.Root?.LeftControllerSlot;
            Slot right = user.Root?.RightHandSlot ?? user.Root?.RightControllerSlot;
            if (nearest.GetLeft && left != null)
            {
                float leftDistance = MathX.Distance(left.GlobalPosition, referencePos);
                if ((double)leftDistance < (double)nearest.Distance)
                {
                    nearest.Slot = left;
                    nearest.Distance = leftDistance;
                    nearest.User = user;
                    nearest.Chirality = Renderite.Shared.Chirality.Left;
                }
            }
            // The right hand is checked after the left and replaces it only when strictly closer.
            // For example, left and right both at 0.5 leave Chirality as Left.
            if (!nearest.GetRight || right == null)
                return;
            float rightDistance = MathX.Distance(right.GlobalPosition, referencePos);
            if ((double)rightDistance >= (double)nearest.Distance)
                return;
            nearest.Slot = right;
            nearest.Distance = rightDistance;
            nearest.User = user;
            nearest.Chirality = Renderite.Shared.Chirality.Right;
        }

        protected override void StoreNearest(ref NearestUserHand.Data nearest, FrooxEngineContext context)
        {
            // Chirality gets its own store so WriteOutputs can publish it on cached reads that
            // skip the scan.
            this._chirality.Write(nearest.Chirality, (ExecutionContext)context);
        }

        protected override void WriteOutputs(FrooxEngineContext context)
        {
            this.Chirality.Write<Chirality>(this._chirality.Read((ExecutionContext)context), (ExecutionContext)context);
        }

        public NearestUserHand()
        {
            this.Chirality = new ValueOutput<Chirality>(this);
        }

        public struct Data : INearestData
        {
            public float Distance { readonly get; set; }

            public User User { readonly get; set; }

            public Slot Slot { readonly get; set; }

            public Chirality Chirality;
            public bool GetLeft;
            public bool GetRight;
        }
    }
}
