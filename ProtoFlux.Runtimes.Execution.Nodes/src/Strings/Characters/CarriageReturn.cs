/*
 * Constant node that always returns the carriage-return character, U+000D.
 */
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters
{
    [NodeName("\\\\r<size=25%>(Carriage Return)", false)]
	[NodeCategory("Strings/Constants")]
	public class CarriageReturn : ValueFunctionNode<ExecutionContext, char>
	{
		/// <summary>
		/// The context is not read, so each call yields the same character.
		/// </summary>
		protected override char Compute(ExecutionContext context)
		{
			return '\r';
		}
	}
}
