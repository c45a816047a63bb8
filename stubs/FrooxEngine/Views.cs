// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
namespace FrooxEngine;

/// <summary>
/// Something that steers a desktop user's view, such as a first or third person camera.
/// </summary>
public interface IViewTargettingController : IComponent
{
}

/// <summary>
/// A desktop user's screen: which view targetting controller is active.
/// </summary>
public class ScreenController : Component
{
    public readonly SyncRef<IViewTargettingController> ActiveTargetting = new();
}

public static class ScreenControllerHelper
{
    /// <summary>
    /// The user's screen controller, found under their root.
    /// </summary>
    public static ScreenController? GetScreen(User? user) => user?.Root?.GetRegisteredComponent<ScreenController>();
}

/// <summary>
/// Shows where a user looks from, and whether their voice should be heard from there.
/// </summary>
public class ViewReferenceController : Component
{
    public bool IsVisualReferenceActive { get; set; }

    public readonly RawOutput<bool> ShouldVoiceBeActive = new();
}
