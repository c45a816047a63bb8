/*
 * Extends the nearest-user search to find the foot, left or right, closest to a reference
 * position. It also reports which side that foot is on. Per-search state lives in the Data struct,
 * and the chirality result is saved to a per-context store before it is written to the output.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using Elements.Core;
using FrooxEngine.ProtoFlux.CoreNodes;
using FrooxEngine.ProtoFlux.Runtimes.Execution.Nodes;
using FrooxEngine.CommonAvatar;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Renderite.Shared;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Avatar;

public class NearestUserFoot : NearestUserNode<NearestUserFoot.Data>
{
	/// <summary>
	/// Carries the best match found so far across users, plus the side filters read once at the
	/// start of a search.
	/// </summary>
	public struct Data : INearestData
	{
        public float Distance { readonly get; set; }
		public User User { readonly get; set; }
        public Slot Slot { readonly get; set; }

        public Chirality Chirality;
		public bool GetLeft;
		public bool GetRight;
	}

	[global::ProtoFlux.Core.DefaultValue(true)]
	public ValueInput<bool> GetLeft;

	[global::ProtoFlux.Core.DefaultValue(true)]
	public ValueInput<bool> GetRight;

	[global::ProtoFlux.Core.ContinuouslyChanging]
	public readonly ValueOutput<Chirality> Chirality;

    private ValueStore<Chirality> _chirality;

    protected override void Initialize(ref Data nearest, FrooxEngineContext context)
	{
		nearest.GetLeft = GetLeft.Evaluate(context, defaultValue: true);
		nearest.GetRight = GetRight.Evaluate(context, defaultValue: true);
		// Chirality starts as a value cast from -1, which is what gets stored if no foot beats the
		// starting distance.
		nearest.Chirality = unchecked((Chirality)(-1));
	}

    protected override void UpdateNearest(User user, in float3 referencePos, ref Data nearest, FrooxEngineContext context)
	{
        // The foot slot from the user's root is preferred. The body node slot is used when the
        // root or its foot slot is null.
        Slot leftFoot = user.Root?.LeftFootSlot ?? user.GetBodyNodeSlot(BodyNode.LeftFoot);
        Slot rightFoot = user.Root?.RightFootSlot ?? user.GetBodyNodeSlot(BodyNode.RightFoot);

        float distance;
        // Left is tested before right with a strict less-than, so on a tie the left foot is kept.
        // Example: with a best distance of 1.5, a left foot at 1.2 replaces it, then a right foot
        // at 0.8 replaces that, giving Right.
        if (nearest.GetLeft && leftFoot is not null)
        {
            distance = MathX.Distance(leftFoot.GlobalPosition, referencePos);
            if (distance < nearest.Distance)
            {
                nearest.Slot = leftFoot;
                nearest.Distance = distance;
                nearest.User = user;
                nearest.Chirality = Renderite.Shared.Chirality.Left;
            }
        }
        if (nearest.GetRight && rightFoot is not null)
        {
            distance = MathX.Distance(rightFoot.GlobalPosition, referencePos);
            if (distance < nearest.Distance)
            {
                nearest.Slot = rightFoot;
                nearest.Distance = distance;
                nearest.User = user;
                nearest.Chirality = Renderite.Shared.Chirality.Right;
            }
        }
    }
    /// <summary>
    /// WriteOutputs reads back what StoreNearest last saved for this context.
    /// </summary>
    protected override void StoreNearest(ref Data nearest, FrooxEngineContext context)
    {
        _chirality.Write(nearest.Chirality, context);
    }
    protected override void WriteOutputs(FrooxEngineContext context)
    {
        Chirality.Write(_chirality.Read(context), context);
    }
}
