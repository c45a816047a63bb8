/*
 * Node that splits a doubleQ into four double outputs, X, Y, Z and W. It returns nothing and
 * instead writes each component to its own ValueOutput in ComputeOutputs. The constructor creates
 * the outputs and binds them to this node.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Packing")]
    [NodeName("Unpack xyzw")]
    [NodeOverload("Core.Operators.Unpack4")]
    public class Unpack_DoubleQ : VoidNode<ExecutionContext>
    {
        public ValueArgument<doubleQ> V;

        public readonly ValueOutput<double> X;
        public readonly ValueOutput<double> Y;
        public readonly ValueOutput<double> Z;
        public readonly ValueOutput<double> W;

        protected override void ComputeOutputs(ExecutionContext context)
        {
            // V is evaluated once, with default as its fallback argument, and all four writes read
            // from that single value.
            doubleQ vector = V.Evaluate(context, default);
            X.Write(vector.x, context);
            Y.Write(vector.y, context);
            Z.Write(vector.z, context);
            W.Write(vector.w, context);
        }

        /// <summary>
        /// The readonly output fields can only be assigned here, so any new output needs both a
        /// field and a line in this constructor.
        /// </summary>
        public Unpack_DoubleQ()
        {
            X = new ValueOutput<double>(this);
            Y = new ValueOutput<double>(this);
            Z = new ValueOutput<double>(this);
            W = new ValueOutput<double>(this);
        }
    }
}
