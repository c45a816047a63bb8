/*
 * Node that outputs true when two doubleQ values are not approximately equal. It negates
 * MathX.Approximately, using a tolerance taken from the Epsilon input.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators")]
    [NodeName("!≈")]
    [NodeOverload("Core.Operators.ApproximatelyNot")]
    public class ApproximatelyNot_DoubleQ : ValueFunctionNode<ExecutionContext, bool>
    {
        public ValueArgument<doubleQ> A;
        public ValueArgument<doubleQ> B;
        public ValueArgument<double> Epsilon;

        /// <summary>
        /// 1E-06f is a float literal widened to double, so the default is about 9.99999997e-7
        /// rather than exactly 1e-6.
        /// </summary>
        public static double EpsilonDefault => 1E-06f;

        protected override bool Compute(ExecutionContext context)
        {
            doubleQ a = A.Evaluate(context, default);
            doubleQ b = B.Evaluate(context, default);
            // Epsilon is evaluated without a fallback argument, unlike A and B, which pass
            // default(doubleQ).
            return !MathX.Approximately(in a, in b, Epsilon.Evaluate(context));
        }
    }
}
