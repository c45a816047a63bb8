/*
 * Node that turns its boolean argument into an int, returning 1 for true and 0 for false.
 */
using System;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("0/1 (int)", true)]
    [NodeCategory("Operators")]
    [NodeOverload("Core.Operators.ZeroOne")]
    public class ZeroOneInt : ValueFunctionNode<ExecutionContext, int>
    {
        public ValueArgument<bool> Boolean;

		protected override int Compute(ExecutionContext context)
		{
			// Boolean is the only argument, so index 0 reads it.
			return 0.ReadValue<bool>(context) ? 1 : 0;
		}
    }
}
