/*
 * Node that narrows a byte to sbyte; 0 to 127 keep their value, and in an unchecked context 200
 * becomes -56.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(byte), typeof(sbyte))]
public class Cast_byte_To_sbyte : ValueCast<byte, sbyte>
{
    protected override sbyte Compute(ExecutionContext context)
    {
        return (sbyte)context.ReadValue(Input);
    }
}
