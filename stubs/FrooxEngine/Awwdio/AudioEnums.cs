// Plain stand-in for the audio engine used by the engine that hosts the graphs, written for this project from the nodes that use it; not the audio engine's code.
namespace Awwdio;

/// <summary>
/// How a sound's volume falls off between its minimum and maximum distance.
/// </summary>
public enum AudioRolloffCurve
{
    Logarithmic_Relative,
    Logarithmic_Absolute,
    Linear_Relative,
    Linear_Absolute,
}

/// <summary>
/// Whether distances are measured in world units or in the listener's own scale.
/// </summary>
public enum AudioDistanceSpace
{
    Local,
    World,
}

/// <summary>
/// The mixer group a sound plays in.
/// </summary>
public enum AudioTypeGroup
{
    SoundEffect,
    Multimedia,
    Voice,
    UI,
    World,
}
