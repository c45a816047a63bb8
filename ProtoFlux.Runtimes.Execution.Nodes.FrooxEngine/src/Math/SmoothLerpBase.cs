/*
 * Moves a stored value smoothly toward an input on each update, and subclasses supply the blend
 * step through Lerp. The first RunUpdate copies the input into the stored state. Later runs pass
 * the current, target and intermediate values to Lerp, with the step scaled by frame time and
 * Speed. Compute only returns the stored current value.
 */
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.Actions;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory( "Math/Interpolation" )]
[ContinuouslyChanging]
public abstract class SmoothLerpBase<T> : ValueFunctionUpdateBase<T>
	where T : unmanaged
{
	public ValueInput<T> Input;
	public ValueInput<float> Speed;

	private ValueStore<bool> _initialized;
	private ValueStore<T> _current;
	private ValueStore<T> _intermediate;

	/// <summary>
	/// Takes current, target and intermediate by reference, so an override can update intermediate
	/// in place. Its return value becomes the new current.
	/// </summary>
	protected abstract T Lerp( ref T current, ref T target, ref T intermediate, float delta );

	protected override T Compute( FrooxEngineContext context )
	{
		return _current.Read( context );
	}

	// Runs as an update
	protected override void RunUpdate( FrooxEngineContext context )
	{
		T target = Input.Evaluate( context, default );
		if (_initialized.Read( context ))
		{
			float speed = Speed.Evaluate( context, 0f );
			ref T current = ref _current.Access( context );
			ref T intermediate = ref _intermediate.Access( context );

			// A NaN speed becomes zero, which turns the blend step into zero instead of letting
			// NaN spread into the stored value.
			if (float.IsNaN( speed ))
				speed = 0f;

			current = Coder<T>.FilterInvalid( current, Coder<T>.Default );
			// An invalid intermediate falls back to the just-filtered current, not the default.
			intermediate = Coder<T>.FilterInvalid( intermediate, current );

			// For example, a 0.02 s frame at speed 5 passes a step of 0.1.
			current = Lerp( ref current, ref target, ref intermediate, context.World.Time.Delta * speed );
		}
		else
		{
			_initialized.Write( true, context );
			_current.Write( target, context );
			_intermediate.Write( target, context );
		}
	}

	// Schedule as update once we are added to scope
	protected override void OnAddedToScope( FrooxEngineContext context, NodeContextPath path )
	{
		// Only uninitialized nodes schedule the first update, so a node that is already seeded is
		// not seeded again.
		if (!_initialized.Read( context ))
		{
			context.GetEventDispatcher( out var dispatcher );
			dispatcher.ScheduleEvent( path, RunUpdate, registerForCleanup: true );
		}
	}
}
