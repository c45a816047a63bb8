// Project-wide usings and namespaces that the engine-node files rely on.

// Files that import both ProtoFlux.Core and FrooxEngine write [DefaultValue(...)] for the core's
// attribute; the engine's own spelling derives from it and is always written out in full.
global using DefaultValueAttribute = ProtoFlux.Core.DefaultValueAttribute;

// Namespaces that files import without using a type from them; they must exist in this compilation.
namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Instancing { }
namespace FrooxEngine.Undo { }
namespace FrooxEngine.ProtoFlux.CoreNodes { }
namespace FrooxEngine.ProtoFlux.Runtimes.Execution { }
namespace FrooxEngine.ProtoFlux.Runtimes.Execution.Nodes { }
