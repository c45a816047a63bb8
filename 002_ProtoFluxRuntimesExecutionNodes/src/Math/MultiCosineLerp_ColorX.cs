using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Cosine Lerp")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiCosineLerp")]
	public class MultiCosineLerp_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public readonly ValueInputList<colorX> Operands = new ValueInputList<colorX>();

		public ValueArgument<float> Lerp;
	}
}
