/*
 * Returns the culture held in Configuration.ActiveCulture, read on each evaluation and not stored
 * by the node.
 */
using ProtoFlux.Core;
using ProtoFlux.Nodes.Core;
using ProtoFlux.Runtimes.Execution;
using System.Globalization;

namespace ProtoFlux.Runtimes.Execution.Nodes.Utility;

[NodeCategory("Strings/Localization")]
public class CurrentCulture : ObjectFunctionNode<ExecutionContext, CultureInfo>
{
    protected override CultureInfo Compute(ExecutionContext context)
	{
		return Configuration.ActiveCulture;
	}
}
