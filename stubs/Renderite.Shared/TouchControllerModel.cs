// Plain stand-in for the renderer's shared types, written for this project from the nodes that use them; not the renderer's code.
namespace Renderite.Shared;

/// <summary>
/// The hardware generation of a touch controller. Nodes use <c>(TouchControllerModel)(-1)</c> when
/// there is no controller.
/// </summary>
public enum TouchControllerModel
{
    Generation1,
    Generation2,
    Generation3,
    Professional,
}
