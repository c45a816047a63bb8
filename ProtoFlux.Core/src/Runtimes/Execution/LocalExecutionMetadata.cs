/*
 * Describes one local field found by reflection, recording its type argument, data class and value
 * size.
 */
using System;
using System.Reflection;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

public readonly struct LocalExecutionMetadata
{
    public readonly FieldInfo field;
    public readonly Type type;
    public readonly DataClass dataClass;
    public readonly short valueSize;

    public LocalExecutionMetadata(FieldInfo field, DataClass dataClass)
    {
        this.field = field;
        type = field.FieldType.GetGenericArguments()[0];
        this.dataClass = dataClass;

        if (dataClass == DataClass.Value)
        {
            valueSize = (short)ExecutionHelper.SizeOf(type);
        }
        else
        {
            // Object locals carry -1, which the size totals use to count them as object slots.
            valueSize = -1;
        }
    }
}
