using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Cosine Lerp", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.CosineLerp")]
	public partial class CosineLerp_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		/// <summary>
		/// The two endpoints. Lerp blends between them along a cosine-eased curve.
		/// </summary>
		public ValueArgument<double4> A;

		public ValueArgument<double4> B;

		public ValueArgument<float> Lerp;
	}
	[NodeName("Cosine Lerp", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiCosineLerp")]
	public partial class MultiCosineLerp_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		/// <summary>
		/// Chain of points. Lerp's integer part picks the segment between neighbouring operands.
		/// </summary>
		public readonly ValueInputList<double4> Operands = new ValueInputList<double4>();

		public ValueArgument<float> Lerp;
	}
}
