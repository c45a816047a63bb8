/*
 * Returns CultureInfo.InvariantCulture, whose formatting rules do not change with the user's or
 * the system's regional settings.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System.Globalization;

namespace ProtoFlux.Runtimes.Execution.Nodes.Utility;

[NodeCategory("Strings/Localization")]
public class InvariantCulture : ObjectFunctionNode<ExecutionContext, CultureInfo>
{
    protected override CultureInfo Compute(ExecutionContext context)
	{
		return CultureInfo.InvariantCulture;
	}
}
