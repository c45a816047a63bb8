/*
 * Constant node that always returns the form-feed character, U+000C.
 */
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters
{
    [NodeName("\\\\f<size=25%>(Form Feed)", false)]
	[NodeCategory("Strings/Constants")]
	public class FormFeed : ValueFunctionNode<ExecutionContext, char>
	{
		/// <summary>
		/// The context is not read, so each call yields the same character.
		/// </summary>
		protected override char Compute(ExecutionContext context)
		{
			return '\f';
		}
	}
}
