/*
 * Node with four double4 outputs that splits a double4x4 into its rows. ComputeOutputs evaluates
 * Matrix once and writes Row0 through Row3 into the context, and the constructor binds each output
 * to this node.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators/Matrix")]
	[NodeName("Unpack Rows")]
	[NodeOverload("Core.Operators.UnpackRows")]
	public class UnpackRows_Double4x4 : VoidNode<ExecutionContext>
	{
		public ValueArgument<double4x4> Matrix;

		/// <summary>
		/// The outputs are readonly, so they must be created in the constructor, with this node as
		/// the owner of each.
		/// </summary>
		public readonly ValueOutput<double4> Row0;

		public readonly ValueOutput<double4> Row1;

		public readonly ValueOutput<double4> Row2;

		public readonly ValueOutput<double4> Row3;

		protected override void ComputeOutputs(ExecutionContext context) {
			// A single evaluation keeps all four rows consistent with one matrix value.
			double4x4 value = Matrix.Evaluate(context);
			Row0.Write(value.Row0, context);
			Row1.Write(value.Row1, context);
			Row2.Write(value.Row2, context);
			Row3.Write(value.Row3, context);
		}

		public UnpackRows_Double4x4() {
			Row0 = new ValueOutput<double4>(this);
			Row1 = new ValueOutput<double4>(this);
			Row2 = new ValueOutput<double4>(this);
			Row3 = new ValueOutput<double4>(this);
		}
	}
}
