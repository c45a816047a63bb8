/*
 * Node that reads a byte and returns it widened to short; all bytes fit, so 255 stays 255.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(byte), typeof(short))]
public class Cast_byte_To_short : ValueCast<byte, short>
{
    protected override short Compute(ExecutionContext context)
    {
        return context.ReadValue(Input);
    }
}
