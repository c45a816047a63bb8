using System;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.DSP;

/// <summary>
/// Collection extensions to <see cref="IDSP_Node{B, C}.Collect(DSP_BuildContext{B, C}, Span{bool})"/>
/// </summary>
public static class DSP_BuildContextHelper
{
	/// <inheritdoc cref="IDSP_Node{B, C}.Collect(DSP_BuildContext{B, C}, Span{bool})"/>
	public static void Collect<T>(this int input, Span<bool> mask) => mask[input] = true;
}
