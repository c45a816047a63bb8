using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// Eases its output toward the input on every update: an intermediate value follows the input and
/// the output follows the intermediate, each by the speed times the update's duration.
/// </summary>
[NodeName("Smooth Lerp")]
[NodeOverload("Engine.SmoothLerp")]
public class SmoothLerp<T> : SmoothLerpBase<T>
	where T : unmanaged
{
	public static bool IsValidGenericType => Coder<T>.SupportsLerp;

	protected override T Lerp( ref T current, ref T target, ref T intermediate, float delta )
	{
		intermediate = Coder<T>.Lerp( intermediate, target, delta );
		return Coder<T>.Lerp( current, intermediate, delta );
	}
}
