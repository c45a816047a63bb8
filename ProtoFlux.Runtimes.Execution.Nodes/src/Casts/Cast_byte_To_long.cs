/*
 * Node that reads a byte and returns it widened to long, so 200 stays 200 with no sign change.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(byte), typeof(long))]
public class Cast_byte_To_long : ValueCast<byte, long>
{
    protected override long Compute(ExecutionContext context)
    {
        return context.ReadValue(Input);
    }
}
