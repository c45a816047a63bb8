// The start: a short host that builds and runs a graph (see the README).
System.Console.WriteLine("ProtoFlux example");
