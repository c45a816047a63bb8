namespace ProtoFlux.Runtimes.DSP.Array
{
    /// <summary>
    /// A node of the array DSP runtime.
    /// </summary>
    public interface IDSP_Array_Node : IDSP_Node<DSP_Array_Buffer, DSP_Array_Context>
    {
    }
}
