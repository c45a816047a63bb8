/*
 * Node that adds a colorX to a float and outputs a colorX, using the float + colorX operator.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("+", true)]
    [NodeCategory("Operators")]
    [NodeOverload("Core.Operators.Add")]
    public class Add_Float_ColorX : ValueFunctionNode<ExecutionContext, colorX>
    {
        public ValueArgument<float> A;
        public ValueArgument<colorX> B;

        protected override colorX Compute(ExecutionContext context)
        {
            // Float A stays on the left of the operator, colorX B on the right.
            return A.Evaluate(context) + B.Evaluate(context);
        }
    }
}
