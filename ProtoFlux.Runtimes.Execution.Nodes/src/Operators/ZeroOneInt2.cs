/*
 * Node that turns its boolean argument into an int2, returning int2.One for true and int2.Zero for
 * false; it shares the ZeroOne overload with the int version.
 */
using System;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators")]
    [NodeName("0/1 (int2)", true)]
    [NodeOverload("Core.Operators.ZeroOne")]
    public class ZeroOneInt2 : ValueFunctionNode<ExecutionContext, int2>
    {
        public ValueArgument<bool> Boolean;

		protected override int2 Compute(ExecutionContext context)
		{
			return 0.ReadValue<bool>(context) ? int2.One : int2.Zero;
		}
    }
}
