// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System;
using System.Collections.Generic;
using FrooxEngine.ProtoFlux;

namespace FrooxEngine;

/// <summary>
/// The saved data of an element; the stand-in keeps none.
/// </summary>
public class DataTreeNode
{
}

/// <summary>
/// The state of a load in progress.
/// </summary>
public class LoadControl
{
}

/// <summary>
/// The state of a save in progress: elements queue work to run before saving starts.
/// </summary>
public class SaveControl
{
    private readonly List<Action> beforeSaveStart = new();

    /// <summary>
    /// Queues an action to run before the save starts; null is ignored.
    /// </summary>
    public void OnBeforeSaveStart(Action? action)
    {
        if (action != null)
            beforeSaveStart.Add(action);
    }

    internal void RunBeforeSaveStart()
    {
        foreach (var action in beforeSaveStart)
            action();
    }
}

/// <summary>
/// Told when a package that holds it was imported into the world.
/// </summary>
public interface IPackageImportEventReceiver
{
    void OnPackageImported();
}

public partial class World
{
    /// <summary>
    /// Tells the node proxies under <paramref name="root"/> that it is being saved, then runs what they
    /// queued for before the save. Nothing is written anywhere.
    /// </summary>
    public void RaiseSaving(Slot root)
    {
        var control = new SaveControl();
        foreach (var proxy in ProxiesUnder(root))
            proxy.RaiseSaving(control);
        control.RunBeforeSaveStart();
    }

    /// <summary>
    /// Tells the node proxies under <paramref name="root"/> that it was loaded.
    /// </summary>
    public void RaiseLoaded(Slot root)
    {
        var control = new LoadControl();
        foreach (var proxy in ProxiesUnder(root))
            proxy.RaiseLoading(new DataTreeNode(), control);
    }

    /// <summary>
    /// Tells the receivers under <paramref name="root"/> that it was imported as a package.
    /// </summary>
    public void RaisePackageImported(Slot root)
    {
        var receivers = new List<IPackageImportEventReceiver>();
        root.GetComponentsInChildren(receivers);
        foreach (var receiver in receivers)
            receiver.OnPackageImported();
    }

    private static List<ProtoFluxEngineProxy> ProxiesUnder(Slot root)
    {
        var proxies = new List<ProtoFluxEngineProxy>();
        root.GetComponentsInChildren(proxies);
        return proxies;
    }
}
