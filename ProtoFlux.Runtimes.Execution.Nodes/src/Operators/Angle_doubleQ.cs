/*
 * Node that returns, as a double, the angle that MathX.Angle measures between two doubleQ inputs.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Vectors")]
    [NodeName("°<br><size=25%>(angle)", true)]
    [NodeOverload("Core.Operators.Angle")]
    public class Angle_doubleQ : ValueFunctionNode<ExecutionContext, double>
    {
        public ValueArgument<doubleQ> A;
        public ValueArgument<doubleQ> B;

        /// <summary>
        /// These declared defaults match the Identity fallbacks passed in Compute, so change them
        /// together to keep them equal.
        /// </summary>
        public static doubleQ ADefault => doubleQ.Identity;
        public static doubleQ BDefault => doubleQ.Identity;

        protected override double Compute(ExecutionContext context)
        {
            // Identity is passed as the second argument for both inputs.
            doubleQ a = A.Evaluate(context, doubleQ.Identity);
            doubleQ b = B.Evaluate(context, doubleQ.Identity);
            // Both quaternions are passed as in parameters, which are read-only references.
            return MathX.Angle(in a, in b);
        }
    }
}
