using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Cosine Lerp")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.CosineLerp")]
	public class CosineLerp_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> A;

		public ValueArgument<colorX> B;

		public ValueArgument<float> Lerp;
	}
}
