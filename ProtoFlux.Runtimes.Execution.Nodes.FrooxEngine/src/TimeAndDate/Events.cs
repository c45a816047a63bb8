/*
 * Boolean nodes in the Time/Events category report whether seasonal events are active. All of them
 * are marked ContinuouslyChanging and show rich-text display names. Three read a flag from the
 * context's engine. The two Black History Month variants instead pass a month test to the static
 * Engine.IsEventActive.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

#region April Fools'
[NodeName( "sןooℲןı̣ɹdⱯsI", false )]
[NodeCategory( "Time/Events" )]
[ContinuouslyChanging]
public class IsAprilFools : ValueFunctionNode<FrooxEngineContext, bool>
{
    /// <summary>
    /// Returns the engine instance's flag directly, so the node does no date logic itself.
    /// </summary>
    protected override bool Compute( FrooxEngineContext context ) => context.Engine.IsAprilFools;
}
#endregion

#region Pride Month
[NodeName( "<color=#FF0000>I</color><color=#FF8000>s</color><color=#FFFF00>P</color><color=#80FF00>r</color><color=#00FF00>i</color><color=#00FF80>d</color><color=#00FFFF>e</color><color=#007FFF>M</color><color=#0000FF>o</color><color=#7F00FF>n</color><color=#FF00FF>t</color><color=#FF0080>h</color>", false )]
[NodeCategory( "Time/Events" )]
[ContinuouslyChanging]
public class IsPrideMonth : ValueFunctionNode<FrooxEngineContext, bool>
{
    protected override bool Compute( FrooxEngineContext context ) => context.Engine.IsPrideMonth;
}
#endregion

#region Halloween
[NodeName( "🎃<color=#FF8800>I</color><color=#F27C15>s</color> <color=#D8663F>H</color><color=#CC5A55>a</color><color=#BF4F6A>l</color><color=#B2447F>l</color><color=#A53894>o</color><color=#992DAA>w</color><color=#8C22BF>e</color><color=#7F16D4>e</color><color=#720BE9>n</color>👻", false )]
[NodeCategory( "Time/Events" )]
[ContinuouslyChanging]
public class IsHalloween : ValueFunctionNode<FrooxEngineContext, bool>
{
    protected override bool Compute( FrooxEngineContext context ) => context.Engine.IsHalloween;
}
#endregion

#region Black History Month
[NodeName( "Is <color=#E64821>Black</color> <color=#FAA221>History</color> <color=#277354>Month</color><br><size=50%>(US/Canada/Jamaica)</size>", false )]
[NodeCategory( "Time/Events" )]
[ContinuouslyChanging]
public class IsBlackHistoryMonth : ValueFunctionNode<FrooxEngineContext, bool>
{
    /// <summary>
    /// Ignores the context and asks Engine.IsEventActive with a predicate on the month, which is
    /// true when the month is 2.
    /// </summary>
    protected override bool Compute( FrooxEngineContext context ) => Engine.IsEventActive( t => t.Month == 2 );
}

[NodeName( "Is <color=#E64821>Black</color> <color=#FAA221>History</color> <color=#277354>Month</color><br><size=50%>(UK/Ireland)</size>", false )]
[NodeCategory( "Time/Events" )]
[ContinuouslyChanging]
public class IsBlackHistoryMonthUK : ValueFunctionNode<FrooxEngineContext, bool>
{
    /// <summary>
    /// Uses the same check as the US/Canada/Jamaica node but tests for month 10, to match its
    /// UK/Ireland label.
    /// </summary>
    protected override bool Compute( FrooxEngineContext context ) => Engine.IsEventActive( t => t.Month == 10 );
}
#endregion
