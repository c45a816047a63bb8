/*
 * Array DSP build context that fixes the generic build context's type arguments.
 */
using System;

namespace ProtoFlux.Runtimes.DSP.Array
{
    public class DSP_Array_BuildContext : DSP_BuildContext<IDSP_Array_Node, DSP_Array_Sequence, DSP_Array_Context, DSP_Array_Buffer, DSP_Array_Action>
    {

    }
}
