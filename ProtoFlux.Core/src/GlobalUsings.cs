global using System;
global using System.Collections.Generic;
global using System.Linq;
global using Elements.Core;
global using ProtoFlux.Core;
global using ProtoFlux.Runtimes.Execution;
global using CancellationTokenSource = System.Threading.CancellationTokenSource;
