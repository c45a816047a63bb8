/*
 * Node that multiplies a double3 by a doubleQ with the doubleQ * double3 operator, quaternion on
 * the left, and outputs a double3.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators")]
    [NodeName("×", true)]
    [NodeOverload("Core.Operators.Mul")]
    public class Mul_DoubleQ_Double3 : ValueFunctionNode<ExecutionContext, double3>
    {
        public ValueArgument<doubleQ> A;
        public ValueArgument<double3> B;

        /// <summary>
        /// Only A declares a default, Identity. B declares none.
        /// </summary>
        public static doubleQ ADefault => doubleQ.Identity;

        protected override double3 Compute(ExecutionContext context)
        {
            return A.Evaluate(context) * B.Evaluate(context);
        }
    }
}
