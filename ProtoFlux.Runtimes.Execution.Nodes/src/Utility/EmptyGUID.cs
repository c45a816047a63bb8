/*
 * Returns Guid.Empty on every evaluation, a constant output that takes no inputs.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Utility;

[NodeCategory("Utility/GUIDs")]
public class EmptyGUID : ValueFunctionNode<ExecutionContext, Guid>
{
    protected override Guid Compute(ExecutionContext context)
	{
		return Guid.Empty;
	}
}
