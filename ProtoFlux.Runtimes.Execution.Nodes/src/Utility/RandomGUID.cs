/*
 * Returns a fresh Guid.NewGuid value each time the node is evaluated, so successive reads differ.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Utility;

[NodeCategory("Utility/GUIDs")]
[ContinuouslyChanging]
public class RandomGUID : ValueFunctionNode<ExecutionContext, Guid>
{
    protected override Guid Compute(ExecutionContext context)
	{
		return Guid.NewGuid();
	}
}
