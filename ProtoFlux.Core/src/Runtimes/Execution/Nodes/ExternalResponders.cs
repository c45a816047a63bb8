/*
 * Exposes a call target as a node that outside code can fire directly: synchronously through
 * Execute, or asynchronously through a returned task that the caller awaits.
 */
using Elements.Core;
using ProtoFlux.Core;


namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Core")]
[NodeName("Call")]
public class ExternalCall<C> : VoidNode<C> where C : ExecutionContext
{
  public Call Target = default!;

  public void Execute(C context) => this.Target.Execute(context);
}

[NodeCategory("Core")]
[NodeName("Async Call")]
public class ExternalAsyncCall<C> : VoidNode<C> where C : ExecutionContext
{
  public AsyncCall Target = default!;

  public System.Threading.Tasks.Task Execute(C context) => this.Target.ExecuteAsync(context);
}
