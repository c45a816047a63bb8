/*
 * Node that builds a doubleQ from four double inputs, passed to the doubleQ constructor in x, y,
 * z, w order.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeOverload("Core.Operators.Pack4")]
    [NodeCategory("Operators/Packing")]
    [NodeName("Pack xyzw")]
    public class Pack_DoubleQ : ValueFunctionNode<ExecutionContext, doubleQ>
    {
        public ValueArgument<double> X;
        public ValueArgument<double> Y;
        public ValueArgument<double> Z;
        public ValueArgument<double> W;

        /// <summary>
        /// Unpack_DoubleQ reads the fields back as x, y, z, w, so this argument order must keep
        /// matching that.
        /// </summary>
        protected override doubleQ Compute(ExecutionContext context) => new doubleQ(X.Evaluate(context), Y.Evaluate(context), Z.Evaluate(context), W.Evaluate(context));
    }
}
