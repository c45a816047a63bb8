/*
 * Packs eleven float inputs into a SharpPipe ZitaParameters value holding reverb settings.
 */
using Elements.Core;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using SharpPipe;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Audio;

[NodeCategory("Audio")]
public class ConstructZitaParameters : ValueFunctionNode<ExecutionContext, ZitaParameters>
{
	/// <summary>
	/// Each DefaultValue attribute sets that argument's default, for example 200 for Crossover and
	/// 0.7 for Mix.
	/// </summary>
	[DefaultValue(0f)]
	public ValueArgument<float> InDelay;

	[DefaultValue(200f)]
	public ValueArgument<float> Crossover;

	[DefaultValue(1.49f)]
	public ValueArgument<float> RT60Low;

	[DefaultValue(1.2f)]
	public ValueArgument<float> RT60Mid;

	[DefaultValue(6000f)]
	public ValueArgument<float> HighFrequencyDamping;

	[DefaultValue(250f)]
	public ValueArgument<float> EQ1Frequency;

	[DefaultValue(0f)]
	public ValueArgument<float> EQ1Level;

	[DefaultValue(5000f)]
	public ValueArgument<float> EQ2Frequency;

	[DefaultValue(0f)]
	public ValueArgument<float> EQ2Level;

	[DefaultValue(0.7f)]
	public ValueArgument<float> Mix;

	[DefaultValue(8f)]
	public ValueArgument<float> Level;

	protected override ZitaParameters Compute(ExecutionContext context)
	{
		// All eleven arguments are read on every evaluation and copied field for field, with no
		// clamping or range checks. Any float, including negatives or NaN, reaches ZitaParameters
		// as given.
		return new ZitaParameters
		{
			InDelay = InDelay.ReadValue(context),
			Crossover = Crossover.ReadValue(context),
			RT60Low = RT60Low.ReadValue(context),
			RT60Mid = RT60Mid.ReadValue(context),
			HighFrequencyDamping = HighFrequencyDamping.ReadValue(context),
			EQ1Frequency = EQ1Frequency.ReadValue(context),
			EQ1Level = EQ1Level.ReadValue(context),
			EQ2Frequency = EQ2Frequency.ReadValue(context),
			EQ2Level = EQ2Level.ReadValue(context),
			Mix = Mix.ReadValue(context),
			Level = Level.ReadValue(context)
		};
	}
}
