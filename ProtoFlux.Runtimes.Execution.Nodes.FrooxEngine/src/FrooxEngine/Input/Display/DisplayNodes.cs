/*
 * Three function nodes read local display state from the world's input interface: primary
 * resolution, window resolution and window aspect ratio. Only the two window nodes are marked as
 * continuously changing, so the primary resolution node is not treated as one that changes from
 * moment to moment.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Instancing;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using FrooxEngine;
using FrooxEngine.ProtoFlux;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Input.Display;

[NodeCategory("Devices/Display")]
public class LocalPrimaryResolution : ValueFunctionNode<FrooxEngineContext, int2>
{
    protected override int2 Compute(FrooxEngineContext context) => context.World.InputInterface.PrimaryResolution;
}

[NodeCategory("Devices/Display")]
[ContinuouslyChanging]
public class LocalWindowResolution : ValueFunctionNode<FrooxEngineContext, int2>
{
    protected override int2 Compute(FrooxEngineContext context) => context.World.InputInterface.WindowResolution;
}

[NodeCategory("Devices/Display")]
[ContinuouslyChanging]
public class LocalWindowAspectRatio : ValueFunctionNode<FrooxEngineContext, float>
{
    protected override float Compute(FrooxEngineContext context) => context.World.InputInterface.WindowAspectRatio;
}
