/*
 * Two double remapping nodes: one reads input and output range bounds plus a value and passes them
 * to the Remap helper, and the other takes only a value and calls Remap11_01.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Remap", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Remap")]
	public class Remap_Double : ValueFunctionNode<ExecutionContext, double>
	{
		public ValueArgument<double> InMin;

		public ValueArgument<double> InMax;

		public ValueArgument<double> OutMin;

		public ValueArgument<double> OutMax;

		public ValueArgument<double> Value;

		protected override double Compute(ExecutionContext context)
		{
			// All five inputs are read before the call, in the order InMin, InMax, OutMin, OutMax,
			// Value; the call itself takes the value first, then the four bounds.
			double inMin = InMin.ReadValue(context);
			double inMax = InMax.ReadValue(context);
			double outMin = OutMin.ReadValue(context);
			double outMax = OutMax.ReadValue(context);
			double value = Value.ReadValue(context);
			return value.Remap(inMin, inMax, outMin, outMax);
		}
	}
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Remap11_01")]
	public class Remap11_01_Double : ValueFunctionNode<ExecutionContext, double>
	{
		public ValueArgument<double> Value;

		protected override double Compute(ExecutionContext context)
		{
			double value = Value.ReadValue(context);
			return value.Remap11_01();
		}
	}
}
