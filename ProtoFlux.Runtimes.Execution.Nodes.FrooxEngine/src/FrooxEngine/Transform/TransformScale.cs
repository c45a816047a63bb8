/*
 * Three nodes convert a float3 scale between spaces. GlobalScaleToLocal and LocalScaleToGlobal
 * convert against a single Instance slot and pass the input through unchanged when no slot is
 * connected. TransformScale converts from FromSpace's local space into ToSpace's local space, and
 * it uses the world root for any missing slot.
 */
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Transform;

[NodeCategory("Transform/Conversion")]
[ContinuouslyChanging]
public class GlobalScaleToLocal : ValueFunctionNode<FrooxEngineContext, float3>
{
    public ObjectArgument<Slot> Instance;

    public ValueArgument<float3> GlobalScale;

    protected override float3 Compute(FrooxEngineContext context)
    {
        Slot slot = ((ExecutionContext)context).ReadObject(Instance);
        float3 globalScale = ((ExecutionContext)context).ReadValue(GlobalScale);
        // With no Instance slot the input is returned as given, so (2,2,2) stays (2,2,2) instead
        // of producing null or an error.
        if ((object)slot == null)
        {
            return globalScale;
        }
        return slot.GlobalScaleToLocal(in globalScale);
    }
}

[NodeCategory("Transform/Conversion")]
[ContinuouslyChanging]
public class LocalScaleToGlobal : ValueFunctionNode<FrooxEngineContext, float3>
{
    public ObjectArgument<Slot> Instance;

    public ValueArgument<float3> LocalScale;

    protected override float3 Compute(FrooxEngineContext context)
    {
        Slot slot = ((ExecutionContext)context).ReadObject(Instance);
        float3 localScale = ((ExecutionContext)context).ReadValue(LocalScale);
        // Same pass-through rule as the global-to-local node: without a slot, the local scale
        // comes back unchanged.
        if ((object)slot == null)
        {
            return localScale;
        }
        return slot.LocalScaleToGlobal(in localScale);
    }
}

[NodeCategory("Transform/Conversion")]
[ContinuouslyChanging]
public class TransformScale : ValueFunctionNode<FrooxEngineContext, float3>
{
    public ObjectArgument<Slot> FromSpace;

    public ObjectArgument<Slot> ToSpace;

    public ValueArgument<float3> SourceScale;

    protected override float3 Compute(FrooxEngineContext context)
    {
        // Unlike the two nodes above, a missing slot is replaced by the world root rather than
        // returning the input, so an unconnected FromSpace reads the scale as root-space.
        Slot slot = ((ExecutionContext)context).ReadObject(FromSpace) ?? context.World.RootSlot;
        Slot obj = ((ExecutionContext)context).ReadObject(ToSpace) ?? context.World.RootSlot;
        float3 sourceScale = ((ExecutionContext)context).ReadValue(SourceScale);
        return slot.LocalScaleToSpace(in sourceScale, obj);
    }
}
