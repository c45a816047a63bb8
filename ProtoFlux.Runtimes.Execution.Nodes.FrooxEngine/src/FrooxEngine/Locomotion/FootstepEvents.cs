/*
 * Turns footstep callbacks from a relay into ProtoFlux impulses. When the Source relay changes,
 * the node unsubscribes the handler it stored for the previous relay and subscribes a new one.
 * That handler does not run graph code directly. It schedules OnFootstep on the execution event
 * dispatcher, which writes the footstep details to the outputs and then fires the Footstep call.
 */
using System;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using Renderite.Shared;
using Elements.Core;
using Elements.Assets;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Locomotion{
    [NodeCategory("Locomotion")]
    public class FootstepEvents : VoidNode<FrooxEngineContext>
    {
        public readonly GlobalRef<global::FrooxEngine.IFootstepEventRelay> Source;
        public Call Footstep;
        public readonly ValueOutput<Chirality> Side;
        public readonly ValueOutput<float3> Position;
        public readonly ValueOutput<floatQ> Rotation;
        public readonly ValueOutput<float3> ImpactVelocity;
        public readonly ValueOutput<bool> HasLanded;
        public readonly ObjectOutput<global::FrooxEngine.ICollider> HitCollider;
        public readonly ValueOutput<int> HitTriangleIndex;
        /// <summary>
        /// The subscribed relay and the exact delegate added to it are stored per context, because
        /// removing an event handler needs the same delegate instance.
        /// </summary>
        private ObjectStore<global::FrooxEngine.IFootstepEventRelay> _currentRelay;
        private ObjectStore<global::FrooxEngine.FootstepEventHandler> _eventHandler;
        /// <summary>
        /// The outputs only have meaning inside a footstep impulse, so the node cannot be evaluated
        /// on demand.
        /// </summary>
        public override bool CanBeEvaluated => false;
        private void OnSourceChanged(global::FrooxEngine.IFootstepEventRelay relay, FrooxEngineContext context)
        {
            global::FrooxEngine.IFootstepEventRelay currentRelay = this._currentRelay.Read((ExecutionContext)context);
            // Setting the same relay again returns early, so the handler is not subscribed a
            // second time.
            if (relay == currentRelay)
                return;
            if (currentRelay != null)
                currentRelay.OnLocalFootstep -= this._eventHandler.Read((ExecutionContext)context);
            if (relay != null)
            {
                // The context path and dispatcher are captured here so the handler can later
                // schedule work back into this node's context without holding the current context.
                NodeContextPath nodeContextPath = context.CaptureContextPath();
                ExecutionEventDispatcher<FrooxEngineContext> dispatcher;
                ((ExtendedExecutionContext<FrooxEngineContext>)context).GetEventDispatcher<ExecutionEventDispatcher<FrooxEngineContext>>(out dispatcher);
                // Each callback schedules OnFootstep with the footstep arguments captured in the
                // closure.
                global::FrooxEngine.FootstepEventHandler footstepEventHandler = (Chirality side, float3 position, floatQ rotation, float3 impactVelocity, bool hasLanded, RaycastHit hit) => dispatcher.ScheduleEvent(nodeContextPath, (Action<FrooxEngineContext>)(c => this.OnFootstep(side, position, rotation, impactVelocity, hasLanded, hit, c)), true);
                this._currentRelay.Write(relay, (ExecutionContext)context);
                this._eventHandler.Write(footstepEventHandler, (ExecutionContext)context);
                relay.OnLocalFootstep += footstepEventHandler;
            }
            else
            {
                // A null relay leaves nothing subscribed, so both stores are cleared.
                StoreHelpers.Clear<global::FrooxEngine.IFootstepEventRelay>((IStore<global::FrooxEngine.IFootstepEventRelay>)this._currentRelay, (ExecutionContext)context);
                StoreHelpers.Clear<global::FrooxEngine.FootstepEventHandler>((IStore<global::FrooxEngine.FootstepEventHandler>)this._eventHandler, (ExecutionContext)context);
            }
        }
        private void OnFootstep(Chirality side, float3 position, floatQ rotation, float3 impactVelocity, bool hasLanded, RaycastHit hit, FrooxEngineContext context)
        {
            // All outputs are written before Footstep executes, so nodes on that impulse read this
            // step's values.
            this.Side.Write<Chirality>(side, (ExecutionContext)context);
            this.Position.Write<float3>(position, (ExecutionContext)context);
            this.Rotation.Write<floatQ>(rotation, (ExecutionContext)context);
            this.ImpactVelocity.Write<float3>(impactVelocity, (ExecutionContext)context);
            this.HasLanded.Write<bool>(hasLanded, (ExecutionContext)context);
            // The collider and triangle index come from the raycast hit reported with the step.
            this.HitCollider.Write<global::FrooxEngine.ICollider>(hit.Collider, (ExecutionContext)context);
            this.HitTriangleIndex.Write<int>(hit.TriangleIndex, (ExecutionContext)context);
            this.Footstep.Execute((ExecutionContext)context);
        }
        public FootstepEvents()
        {
            this.Source = new GlobalRef<global::FrooxEngine.IFootstepEventRelay>(this, 0);
            this.Side = new ValueOutput<Chirality>(this);
            this.Position = new ValueOutput<float3>(this);
            this.Rotation = new ValueOutput<floatQ>(this);
            this.ImpactVelocity = new ValueOutput<float3>(this);
            this.HasLanded = new ValueOutput<bool>(this);
            this.HitCollider = new ObjectOutput<global::FrooxEngine.ICollider>(this);
            this.HitTriangleIndex = new ValueOutput<int>(this);
        }
    }
}
