/*
 * A single-input node that calls Repeat on a double with a fixed length of 1.0, reading nothing
 * else from the context.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Repeat 01", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Repeat01")]
	public class Repeat01_Double : ValueFunctionNode<ExecutionContext, double>
	{
		public ValueArgument<double> Value;

		protected override double Compute(ExecutionContext context)
		{
			double value = Value.ReadValue(context);
			return value.Repeat(1.0);
		}
	}
}
