/*
 * Node that outputs the IsInfinity flag of its doubleQ input, read directly from the evaluated
 * value.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators")]
    [NodeName("Is ∞", true)]
    [NodeOverload("Core.Operators.IsInfinity")]
    public class IsInfinity_DoubleQ : ValueFunctionNode<ExecutionContext, bool>
    {
        public ValueArgument<doubleQ> Value;

        /// <summary>
        /// Value is evaluated without a fallback argument.
        /// </summary>
        protected override bool Compute(ExecutionContext context) => Value.Evaluate(context).IsInfinity;
    }
}
