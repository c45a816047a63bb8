/*
 * Node that subtracts a float from a colorX with the colorX - float operator and outputs a colorX.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators")]
    [NodeName("-", true)]
    [NodeOverload("Core.Operators.Sub")]
    public class Sub_ColorX_Float : ValueFunctionNode<ExecutionContext, colorX>
    {
        public ValueArgument<colorX> A;
        public ValueArgument<float> B;

        protected override colorX Compute(ExecutionContext context)
        {
            // Order matters for subtraction: colorX A is the minuend.
            return A.Evaluate(context) - B.Evaluate(context);
        }
    }
}
