/*
 * DSP runtime for array buffers, generic only in the execution context type it reads inputs from.
 */
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.DSP.Array
{
    public class DSP_Array_Runtime<C> : DSP_Runtime<
        IDSP_Array_Node,
        DSP_Array_Context,
        DSP_Array_Buffer,
        DSP_Array_BuildContext,
        DSP_Array_Sequence,
        DSP_Array_Action,
        C>
        where C : ExecutionContext
    {

    }
}
