/*
 * Array sequence whose steps are DSP_Array_Action; the cast in CreateAction fails for nodes that
 * are not array nodes.
 */
using System;

namespace ProtoFlux.Runtimes.DSP.Array
{
    public class DSP_Array_Sequence : DSP_Sequence<IDSP_Array_Node, DSP_Array_Sequence, DSP_Array_Context, DSP_Array_Buffer, DSP_Array_Action>
    {
        protected override DSP_Array_Action CreateAction(IDSP_Node node) => new DSP_Array_Action((IDSP_Array_Node)node);
    }
}
