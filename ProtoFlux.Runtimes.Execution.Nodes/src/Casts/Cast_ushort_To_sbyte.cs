/*
 * Node that narrows a ushort to sbyte; in an unchecked context only the low 8 bits remain, so 300
 * becomes 44.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(ushort), typeof(sbyte))]
public class Cast_ushort_To_sbyte : ValueCast<ushort, sbyte>
{
    protected override sbyte Compute(ExecutionContext context)
    {
        return (sbyte)context.ReadValue(Input);
    }
}
