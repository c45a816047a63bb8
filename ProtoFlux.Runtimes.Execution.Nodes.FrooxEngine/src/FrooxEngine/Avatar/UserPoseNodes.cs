/*
 * Exposes finger pose data. One node finds the finger pose source registered on a user's root, and
 * the other reads a single finger's position and rotation from such a source.
 */
using FrooxEngine;
using FrooxEngine.CommonAvatar;
using FrooxEngine.ProtoFlux;
using Elements.Core;
using Elements.Assets;
using Renderite.Shared;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Avatar {
    [NodeCategory("Avatars")]
    [ContinuouslyChanging]
    public class UserFingerPoseSource : ObjectFunctionNode<FrooxEngineContext, IFingerPoseSourceComponent>
    {
        public ObjectArgument<global::FrooxEngine.User> User;

        protected override IFingerPoseSourceComponent Compute(FrooxEngineContext context)
        {
            // A null user, a missing root or a missing AvatarFingerPoseInfo each yield null.
            // Otherwise the first registered info component is used and its FingerPoseSource
            // target is returned.
            return 0.ReadObject<global::FrooxEngine.User>(context)?.Root?.GetRegisteredComponent<AvatarFingerPoseInfo>(r => true)?.FingerPoseSource.Target;
        }
    }

    [NodeCategory("Avatars")]
    [ContinuouslyChanging]
    public class FingerPose : VoidNode<FrooxEngineContext>
    {
        public ObjectArgument<global::FrooxEngine.IFingerPoseSourceComponent> PoseSource;
        public ValueArgument<BodyNode> FingerNode;
        public readonly ValueOutput<float3> Position;
        public readonly ValueOutput<floatQ> Rotation;

        protected override void ComputeOutputs(FrooxEngineContext context)
        {
            float3 position = default;
            floatQ rotation = default;
            // A null source is treated like a failed lookup, because the null-coalescing operator
            // turns it into false.
            if (0.ReadObject<global::FrooxEngine.IFingerPoseSourceComponent>(context)?.TryGetFingerData(1.ReadValue<BodyNode>(context), out position, out rotation) ?? false)
            {
                this.Position.Write(position, context);
                this.Rotation.Write(rotation, context);
            }
            else
            {
                // On failure the outputs get the origin and the identity rotation, so both outputs
                // are written on every evaluation.
                this.Position.Write(float3.Zero, context);
                this.Rotation.Write(floatQ.Identity, context);
            }
        }

        public FingerPose()
        {
            this.Position = new ValueOutput<float3>(this);
            this.Rotation = new ValueOutput<floatQ>(this);
        }
    }
}
