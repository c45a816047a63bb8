/*
 * Node with four double4 outputs that splits a double4x4 into its columns. ComputeOutputs
 * evaluates Matrix once and writes Column0 through Column3 into the context, and the constructor
 * binds each output to this node.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators/Matrix")]
	[NodeName("Unpack Columns")]
	[NodeOverload("Core.Operators.UnpackColumns")]
	public class UnpackColumns_Double4x4 : VoidNode<ExecutionContext>
	{
		public ValueArgument<double4x4> Matrix;

		/// <summary>
		/// The outputs are readonly, so they can only be created in the constructor. Each
		/// ValueOutput receives this node as its owner.
		/// </summary>
		public readonly ValueOutput<double4> Column0;

		public readonly ValueOutput<double4> Column1;

		public readonly ValueOutput<double4> Column2;

		public readonly ValueOutput<double4> Column3;

		protected override void ComputeOutputs(ExecutionContext context) {
			// Evaluating once means all four columns come from the same matrix value.
			double4x4 value = Matrix.Evaluate(context);
			Column0.Write(value.Column0, context);
			Column1.Write(value.Column1, context);
			Column2.Write(value.Column2, context);
			Column3.Write(value.Column3, context);
		}

		public UnpackColumns_Double4x4() {
			Column0 = new ValueOutput<double4>(this);
			Column1 = new ValueOutput<double4>(this);
			Column2 = new ValueOutput<double4>(this);
			Column3 = new ValueOutput<double4>(this);
		}
	}
}
