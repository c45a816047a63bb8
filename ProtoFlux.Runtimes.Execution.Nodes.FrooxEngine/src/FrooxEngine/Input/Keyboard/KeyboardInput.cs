/*
 * Keyboard nodes read the world's input interface only when CanReadKeyboard allows it. When the
 * gate fails, TypeDelta returns an empty string and key nodes return false. KeyNode reads the
 * chosen key and leaves it to a subclass to report the down, held or up status.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Instancing;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using Renderite.Shared;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Input.Keyboard;

public static class KeyboardNodeHelper
{
    /// <summary>
    /// Extension shared by every keyboard node. It fails if the local user has an active focus, if
    /// userspace has focus, or if this world's focus is anything other than Focused.
    /// </summary>
    public static bool CanReadKeyboard(this FrooxEngineContext context)
    {
        if (context.World.LocalUser.HasActiveFocus()) return false;
        if (Userspace.HasFocus) return false;
        if (context.World.Focus != World.WorldFocus.Focused) return false;
        return true;
    }
}

[NodeCategory("Devices/Keyboard")]
[ContinuouslyChanging]
public class TypeDelta : ObjectFunctionNode<FrooxEngineContext, string>
{
    protected override string Compute(FrooxEngineContext context)
    {
        if (!context.CanReadKeyboard()) return "";
        return context.World.InputInterface.TypeDelta;
    }
}

[NodeCategory("Devices/Keyboard")]
[ContinuouslyChanging]
public abstract class KeyNode : ValueFunctionNode<FrooxEngineContext, bool>
{
    public ValueArgument<Key> Key;
    protected abstract bool GetStatus(Key key, InputInterface input);
    /// <summary>
    /// The gate is checked before Key is read, so a blocked keyboard never reads the argument.
    /// </summary>
    protected override bool Compute(FrooxEngineContext context)
    {
        if (!context.CanReadKeyboard()) return false;
        var key = Key.ReadValue(context);
        return GetStatus(key, context.World.InputInterface);
    }
}

public class KeyPressed : KeyNode { protected override bool GetStatus(Key key, InputInterface input) => input.GetKeyDown(key); }
public class KeyHeld     : KeyNode { protected override bool GetStatus(Key key, InputInterface input) => input.GetKey(key); }
public class KeyReleased : KeyNode { protected override bool GetStatus(Key key, InputInterface input) => input.GetKeyUp(key); }
