/*
 * Node that returns the char whose 16-bit code equals the ushort input, so 65 becomes 'A'; every
 * value maps one to one.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(ushort), typeof(char))]
public class Cast_ushort_To_char : ValueCast<ushort, char>
{
    protected override char Compute(ExecutionContext context)
    {
        return (char)context.ReadValue(Input);
    }
}
