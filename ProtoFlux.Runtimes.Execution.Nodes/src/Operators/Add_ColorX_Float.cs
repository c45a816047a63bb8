/*
 * Node that adds a float to a colorX and outputs a colorX, using the + operator defined between
 * those two types.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("+", true)]
    [NodeCategory("Operators")]
    [NodeOverload("Core.Operators.Add")]
    public class Add_ColorX_Float : ValueFunctionNode<ExecutionContext, colorX>
    {
        public ValueArgument<colorX> A;
        public ValueArgument<float> B;

        protected override colorX Compute(ExecutionContext context)
        {
            // C# evaluates A before B, and the operator's result is returned as is.
            return A.Evaluate(context) + B.Evaluate(context);
        }
    }
}
