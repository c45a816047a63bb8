/*
 * Animates a field from a start value to an end value along a curve, then continues at OnDone. A
 * TaskCompletionSource links the engine tween's completion callback to the awaited task. OnStarted
 * runs while the tween is still in progress.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Animation;

using global::FrooxEngine;
using global::FrooxEngine.ProtoFlux;
using global::FrooxEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using DefaultValueAttribute = ProtoFlux.Core.DefaultValueAttribute;
using System.Threading.Tasks;

[NodeCategory("Actions")]
[NodeName("Tween")]
public class TweenValue<T> : AsyncActionNode<FrooxEngineContext> where T : unmanaged
{
	public ValueInput<T> To;
	public ValueInput<T> From;

	[DefaultValue(1f)]
	public ValueInput<float> Duration;

	[DefaultValue(CurvePreset.QuadraticInOut)]
	public ValueInput<CurvePreset> Curve;
	public ValueInput<bool> ProportionalDuration;

	public ObjectInput<IField<T>> Target;

	public AsyncCall OnStarted;
	public Continuation OnDone;

	protected override async Task<IOperation> RunAsync(FrooxEngineContext context)
	{
		IField<T> target = Target.Evaluate(context);
		// With no target, the node returns null without firing OnStarted or OnDone.
		if (target == null)
			return null;

		// Start and end both default to the field's current value; To and From replace them only
		// when connected, so an unconnected To tweens the field to where it already is.
		T timeStart = target.Value;
		T timeEnd = target.Value;
		if (To.Source != null)
			timeEnd = To.Evaluate(context, default(T));
		if (From.Source != null)
			timeStart = From.Evaluate(context, default(T));
		float duration = Duration.Evaluate(context, 1f);
		bool proportional = ProportionalDuration.Evaluate(context, false);
		CurvePreset curve = Curve.Evaluate(context, CurvePreset.QuadraticInOut);

		// Scales duration by the distance between the endpoints: a duration of 2 and a distance of
		// 3 give 6. An invalid distance, or a type without distance support, leaves the duration
		// unchanged.
		if (proportional && Elements.Core.Coder<T>.SupportsDistance)
		{
			float distance = Elements.Core.Coder<T>.Distance(timeStart, timeEnd);
			if (Elements.Core.MathX.IsValid(distance))
			{
				duration *= distance;
			}
		}

		TaskCompletionSource<bool> completion = new TaskCompletionSource<bool>();
		// The completion callback is the only thing that sets the task's result, so the await
		// below lasts until the tween reports it is done.
		target.TweenFromTo(timeStart, timeEnd, duration, curve, null, () => completion.SetResult(true));

		// OnStarted is awaited before the tween's completion, so its flow runs alongside the
		// animation.
		await OnStarted.ExecuteAsync(context);
		await completion.Task;
		return OnDone.Target;
	}
}
