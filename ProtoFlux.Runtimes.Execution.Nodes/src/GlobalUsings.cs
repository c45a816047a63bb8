global using System;
global using System.Collections.Generic;
global using System.Linq;
global using Elements.Core;
global using ProtoFlux.Core;
global using ProtoFlux.Runtimes.Execution;

// Namespaces the node files import although they use no type from them.
namespace ProtoFlux.Runtimes.Execution.Nodes.Evaluators { }
namespace ProtoFlux.Runtimes.Execution.Nodes.Continuations { }
namespace ProtoFlux.Runtimes.Execution.Nodes.CompilerExt { }
