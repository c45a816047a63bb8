/*
 * Node that returns, as a float, the angle that MathX.Angle measures between two floatQ inputs.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Vectors")]
    [NodeName("°<br><size=25%>(angle)", true)]
    [NodeOverload("Core.Operators.Angle")]
    public class Angle_floatQ : ValueFunctionNode<ExecutionContext, float>
    {
        public ValueArgument<floatQ> A;
        public ValueArgument<floatQ> B;

        /// <summary>
        /// These declared defaults match the Identity fallbacks passed in Compute, so change them
        /// together to keep them equal.
        /// </summary>
        public static floatQ ADefault => floatQ.Identity;
        public static floatQ BDefault => floatQ.Identity;

        protected override float Compute(ExecutionContext context)
        {
            // Identity is passed as the second argument for both inputs.
            floatQ a = A.Evaluate(context, floatQ.Identity);
            floatQ b = B.Evaluate(context, floatQ.Identity);
            return MathX.Angle(in a, in b);
        }
    }
}
