// Plain stand-in for the reverb library used by the engine that hosts the graphs, written for this project from the nodes that use it; not the library's code.
using System.Runtime.InteropServices;

namespace SharpPipe;

/// <summary>
/// The settings of a Zita reverb, passed by value to the native reverb.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct ZitaParameters
{
    /// <summary>Delay before the reverb starts, in milliseconds.</summary>
    public float InDelay;
    /// <summary>Frequency between the low and mid bands, in hertz.</summary>
    public float Crossover;
    /// <summary>Time for the low band to decay by 60 dB, in seconds.</summary>
    public float RT60Low;
    /// <summary>Time for the mid band to decay by 60 dB, in seconds.</summary>
    public float RT60Mid;
    /// <summary>Frequency above which decay is halved, in hertz.</summary>
    public float HighFrequencyDamping;
    public float EQ1Frequency;
    public float EQ1Level;
    public float EQ2Frequency;
    public float EQ2Level;
    /// <summary>Share of reverberated signal in the output, 0 to 1.</summary>
    public float Mix;
    /// <summary>Output level, in decibels.</summary>
    public float Level;
}
