/*
 * Node that splits a floatQ into its four float components. ComputeOutputs evaluates V once and
 * writes x, y, z and w to the X, Y, Z and W outputs. Each output is created in the constructor
 * with this node as its owner.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators/Packing")]
	[NodeName("Unpack xyzw")]
	[NodeOverload("Core.Operators.Unpack4")]
	public class Unpack_FloatQ : VoidNode<ExecutionContext>
	{
		public ValueArgument<floatQ> V;
		public readonly ValueOutput<float> X;
		public readonly ValueOutput<float> Y;
		public readonly ValueOutput<float> Z;
		public readonly ValueOutput<float> W;

		protected override void ComputeOutputs(ExecutionContext context)
		{
			// Reading V once means all four outputs describe the same evaluated quaternion.
			var v = V.Evaluate(context);
			X.Write(v.x, context);
			Y.Write(v.y, context);
			Z.Write(v.z, context);
			W.Write(v.w, context);
		}

		public Unpack_FloatQ()
		{
			X = new ValueOutput<float>(this);
			Y = new ValueOutput<float>(this);
			Z = new ValueOutput<float>(this);
			W = new ValueOutput<float>(this);
		}
	}
}
