using System;

namespace ProtoFlux.Runtimes.DSP;

/// <summary>
/// A base type for DSP buffers
/// </summary>
public abstract class DSP_Buffer
{
	/// <summary>
	/// The result type of this buffer
	/// </summary>
	public abstract Type BufferType { get; }

	/// <summary>
	/// Recycles this buffer and puts it back in the pool, to be reused.
	/// </summary>
	/// <remarks>
	/// This gets called once the buffer is no longer needed, most commonly happens after it has been used by a context to carry out an operation. Buffers may be shared between contexts, so this is designed to not recycle a buffer multiple times.
	/// <br/>
	/// Resetting the buffer (e.g. clearing it) should usually happen when the buffer is taken (e.g. leasing a buffer sets it to clear) rather than when recycling.
	/// </remarks>
	public abstract void Recycle();
}
