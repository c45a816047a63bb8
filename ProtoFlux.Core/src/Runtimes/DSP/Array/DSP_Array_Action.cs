/*
 * Array-based DSP action that binds the generic action base to the array node, sequence, context
 * and buffer types.
 */
namespace ProtoFlux.Runtimes.DSP.Array
{
    public class DSP_Array_Action : DSP_Action<IDSP_Array_Node, DSP_Array_Sequence, DSP_Array_Context, DSP_Array_Buffer, DSP_Array_Action>
    {
        public DSP_Array_Action(IDSP_Array_Node node) : base(node)
        {

        }
    }
}
