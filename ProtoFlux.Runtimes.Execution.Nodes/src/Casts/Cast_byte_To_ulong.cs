/*
 * Node that reads a byte and returns it widened to ulong; every value 0 to 255 is kept unchanged.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(byte), typeof(ulong))]
public class Cast_byte_To_ulong : ValueCast<byte, ulong>
{
    protected override ulong Compute(ExecutionContext context)
    {
        return context.ReadValue(Input);
    }
}
