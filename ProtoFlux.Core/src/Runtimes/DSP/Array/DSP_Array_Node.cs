/*
 * Base for array DSP nodes, fixing their buffer and context types.
 */
using System;

namespace ProtoFlux.Runtimes.DSP.Array
{
    public abstract class DSP_Array_Node : DSP_Node<DSP_Array_Buffer, DSP_Array_Context>, IDSP_Array_Node
    {

    }
}
