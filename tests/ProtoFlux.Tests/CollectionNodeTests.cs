/*
 * Exercises the generic list, dictionary and read-only collection nodes. Each node is built from
 * its open generic definition at run time, every named input is fed from a host input node, and
 * then the node is either evaluated or pulsed to record which continuation fired. Node, Evaluate
 * and Run do the reflection, so each assert fits on one line. All nodes go into the single Graph g
 * held by the test instance. The collections are plain .NET objects passed in as input values, and
 * each test reuses the same instance across calls, so later asserts see the edits made by earlier
 * ones.
 */
using System.Collections.ObjectModel;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution.Nodes.Collections;
using Xunit;

namespace ProtoFlux.Tests;

/// <summary>
/// Every collection node, built, fed from host inputs and run as a host does it.
/// </summary>
public class CollectionNodeTests
{
    private readonly Graph g = new();

    /// <summary>
    /// Closes the definition over the given type arguments and adds the node. For each (name,
    /// value) pair, it then adds a host input of that input's own type and connects it. The input
    /// name must exist, or the null-forgiving dereference fails.
    /// </summary>
    private INode Node(Type definition, Type[] arguments, params (string name, object? value)[] inputs)
    {
        var node = g.Runtime.AddNode(definition.MakeGenericType(arguments));
        foreach (var (name, value) in inputs)
        {
            var input = node.Metadata.GetInputByName(name)!;
            // Value-class inputs need ExternalValueInput and object-class inputs need
            // ExternalObjectInput, each closed over TestContext and the input's type.
            var host = (input.DataClass == DataClass.Value ? typeof(ExternalValueInput<,>) : typeof(ExternalObjectInput<,>))
                .MakeGenericType(typeof(TestContext), input.InputType);
            var source = g.Runtime.AddNode(host);
            // The host type is known only at run time, so SetValue is invoked by reflection with
            // the boxed value.
            host.GetMethod("SetValue")!.Invoke(source, new[] { value });
            g.Connect(node, name, (IOutput)source);
        }
        return node;
    }

    private object? Evaluate(IOutput output)
    {
        // Value outputs go through EvaluateValue closed over their own type; object outputs are
        // read as object, whatever their declared type.
        var method = output.OutputDataClass == DataClass.Value
            ? typeof(ExecutionRuntime<TestContext>).GetMethod("EvaluateValue")!.MakeGenericMethod(output.OutputType)
            : typeof(ExecutionRuntime<TestContext>).GetMethod("EvaluateObject")!.MakeGenericMethod(typeof(object));
        return method.Invoke(g.Runtime, new object[] { output, new TestContext() });
    }

    /// <summary>
    /// Usable only for nodes that are themselves outputs, because of the cast to IOutput.
    /// </summary>
    private object? Evaluate(Type definition, Type[] arguments, params (string name, object? value)[] inputs) =>
        Evaluate((IOutput)Node(definition, arguments, inputs));

    /// <summary>
    /// Runs an action node and returns the name of the continuation it took.
    /// </summary>
    private string? Run(Type definition, Type[] arguments, params (string name, object? value)[] inputs)
    {
        // Wires an ExternalCall to the node, hangs a recording display on each fixed impulse, then
        // executes once. Returns null if no impulse fired, and the last name fired if there were
        // several.
        var node = Node(definition, arguments, inputs);
        var call = g.Add<ExternalCall<TestContext>>();
        Graph.Impulse(call, "Target", (IOperation)node);
        string? taken = null;
        for (int i = 0; i < node.FixedImpulseCount; i++)
        {
            var display = g.Add<ExternalImpulseDisplay<TestContext>>();
            // Each iteration has its own name variable, so each lambda records the name of its own
            // impulse.
            var name = node.GetImpulseName(i);
            display.OnPulsed = c => taken = name;
            node.SetImpulseTarget(i, display);
        }
        call.Execute(new TestContext());
        return taken;
    }

    /// <summary>
    /// Type arguments for the two-parameter list nodes: the collection type, then the element type.
    /// </summary>
    private static readonly Type[] IntList = { typeof(List<int>), typeof(int) };
    private static readonly Type[] TextList = { typeof(List<string>), typeof(string) };

    [Fact]
    public void ListNodes()
    {
        // Both lists are edited in place by the Run calls below, so each assert depends on the
        // steps before it.
        var numbers = new List<int> { 1, 2, 3, 2 };
        var texts = new List<string> { "a", "b" };

        Assert.Equal("OnAdded", Run(typeof(AddValue<,>), IntList, ("Collection", numbers), ("Element", 5)));
        Assert.Equal("OnAdded", Run(typeof(AddObject<,>), TextList, ("Collection", texts), ("Element", "c")));
        // Adding 5 and then inserting 0 at index 0 gives [0, 1, 2, 3, 2, 5].
        Assert.Equal("OnInserted", Run(typeof(InsertAtValue<,>), IntList, ("Collection", numbers), ("Element", 0), ("Index", 0)));
        // Index 9 is past the end of the three-element list, so the node takes OnFail and leaves
        // texts unchanged.
        Assert.Equal("OnFail", Run(typeof(InsertAtObject<,>), TextList, ("Collection", texts), ("Element", "z"), ("Index", 9)));
        Assert.Equal(new[] { 0, 1, 2, 3, 2, 5 }, numbers);
        Assert.Equal(new[] { "a", "b", "c" }, texts);

        Assert.Equal(true, Evaluate(typeof(ContainsValue<,>), IntList, ("Collection", numbers), ("Value", 3)));
        Assert.Equal(false, Evaluate(typeof(ContainsObject<,>), TextList, ("Collection", texts), ("Value", "z")));
        // Count, IsEmpty, RemoveAt and Clear come in forms with one or two type arguments, and
        // both forms are covered.
        Assert.Equal(6, Evaluate(typeof(Count<>), new[] { typeof(List<int>) }, ("Collection", numbers)));
        Assert.Equal(3, Evaluate(typeof(Count<,>), TextList, ("Collection", texts)));
        Assert.Equal(3, Evaluate(typeof(GetAtValue<,>), IntList, ("Collection", numbers), ("Index", 3)));
        Assert.Equal("b", Evaluate(typeof(GetAtObject<,>), TextList, ("Collection", texts), ("Index", 1)));
        // IndexOf returns the first match: 2 sits at indices 2 and 4 of [0, 1, 2, 3, 2, 5], and 2
        // is returned.
        Assert.Equal(2, Evaluate(typeof(IndexOfValue<,>), IntList, ("Collection", numbers), ("Value", 2)));
        Assert.Equal(2, Evaluate(typeof(IndexOfObject<,>), TextList, ("Collection", texts), ("Value", "c")));
        // With no Collection connected, IndexOf gives -1 rather than failing.
        Assert.Equal(-1, Evaluate(typeof(IndexOfValue<,>), IntList, ("Value", 0)));
        Assert.Equal(-1, Evaluate(typeof(IndexOfObject<,>), TextList, ("Value", "a")));
        Assert.Equal(false, Evaluate(typeof(IsEmpty<,>), IntList, ("Collection", numbers)));
        Assert.Equal(true, Evaluate(typeof(IsEmpty<>), new[] { typeof(List<int>) }, ("Collection", new List<int>())));
        Assert.Equal(false, Evaluate(typeof(IsReadOnly<,>), IntList, ("Collection", numbers)));

        // Trace from [0, 1, 2, 3, 2, 5]: removing every 2 gives [0, 1, 3, 5], removing 5 gives [0,
        // 1, 3], and removing index 0 gives [1, 3]. Removing index 7 then fails, and setting index
        // 1 to 9 gives [1, 9].
        Assert.Equal("OnRemoved", Run(typeof(RemoveAllValue<,>), IntList, ("Collection", numbers), ("Element", 2)));
        Assert.Equal("OnRemoved", Run(typeof(RemoveValue<,>), IntList, ("Collection", numbers), ("Element", 5)));
        Assert.Equal("OnRemoved", Run(typeof(RemoveAt<,>), IntList, ("Collection", numbers), ("Index", 0)));
        Assert.Equal("OnFail", Run(typeof(RemoveAt<>), new[] { typeof(List<int>) }, ("Collection", numbers), ("Index", 7)));
        // texts goes from [a, b, c] to [b, c] to [c], and then index 0 is set to d.
        Assert.Equal("OnRemoved", Run(typeof(RemoveObject<,>), TextList, ("Collection", texts), ("Element", "a")));
        Assert.Equal("OnRemoved", Run(typeof(RemoveAllObject<,>), TextList, ("Collection", texts), ("Element", "b")));
        Assert.Equal("OnSet", Run(typeof(SetAtValue<,>), IntList, ("Collection", numbers), ("Element", 9), ("Index", 1)));
        Assert.Equal("OnSet", Run(typeof(SetAtObject<,>), TextList, ("Collection", texts), ("Element", "d"), ("Index", 0)));
        Assert.Equal(new[] { 1, 9 }, numbers);
        Assert.Equal(new[] { "d" }, texts);

        Assert.Equal("OnCleared", Run(typeof(Clear<>), new[] { typeof(List<int>) }, ("Collection", numbers)));
        Assert.Equal("OnCleared", Run(typeof(Clear<,>), TextList, ("Collection", texts)));
        Assert.Empty(numbers);
        Assert.Empty(texts);
    }

    [Fact]
    public void DictionaryNodes()
    {
        var byNumber = new Dictionary<int, int>();
        var byText = new Dictionary<string, string>();
        // Type arguments for the dictionary nodes: dictionary type, key type, value type. The four
        // arrays cover every pairing of value and object keys with value and object values.
        Type[] numbers = { typeof(Dictionary<int, int>), typeof(int), typeof(int) };
        Type[] texts = { typeof(Dictionary<string, string>), typeof(string), typeof(string) };
        Type[] textToNumber = { typeof(Dictionary<string, int>), typeof(string), typeof(int) };
        Type[] numberToText = { typeof(Dictionary<int, string>), typeof(int), typeof(string) };
        var mixed = new Dictionary<string, int> { ["a"] = 1 };
        var named = new Dictionary<int, string>();

        Assert.Equal("OnAdded", Run(typeof(AddValueWithValueKey<,,>), numbers, ("Dictionary", byNumber), ("Key", 1), ("Value", 10)));
        // Adding an existing key takes OnAlreadyExists and keeps the first value, 10, as the later
        // assert on byNumber confirms.
        Assert.Equal("OnAlreadyExists", Run(typeof(AddValueWithValueKey<,,>), numbers, ("Dictionary", byNumber), ("Key", 1), ("Value", 11)));
        Assert.Equal("OnAdded", Run(typeof(AddObjectWithObjectKey<,,>), texts, ("Dictionary", byText), ("Key", "k"), ("Value", "v")));
        Assert.Equal("OnAdded", Run(typeof(AddValueWithObjectKey<,,>), textToNumber, ("Dictionary", mixed), ("Key", "b"), ("Value", 2)));
        Assert.Equal("OnAdded", Run(typeof(AddObjectWithValueKey<,,>), numberToText, ("Dictionary", named), ("Key", 3), ("Value", "three")));
        // Set on the missing key 2 adds it, so Set both adds and overwrites.
        Assert.Equal("OnSet", Run(typeof(SetValueWithValueKey<,,>), numbers, ("Dictionary", byNumber), ("Key", 2), ("Value", 20)));
        Assert.Equal("OnSet", Run(typeof(SetObjectWithObjectKey<,,>), texts, ("Dictionary", byText), ("Key", "k"), ("Value", "w")));
        Assert.Equal("OnSet", Run(typeof(SetValueWithObjectKey<,,>), textToNumber, ("Dictionary", mixed), ("Key", "a"), ("Value", 5)));
        Assert.Equal("OnSet", Run(typeof(SetObjectWithValueKey<,,>), numberToText, ("Dictionary", named), ("Key", 4), ("Value", "four")));
        Assert.Equal(new Dictionary<int, int> { [1] = 10, [2] = 20 }, byNumber);
        Assert.Equal(new Dictionary<string, int> { ["a"] = 5, ["b"] = 2 }, mixed);
        Assert.Equal(new Dictionary<int, string> { [3] = "three", [4] = "four" }, named);

        Assert.Equal(true, Evaluate(typeof(ContainsValueKey<,,>), numbers, ("Dictionary", byNumber), ("Key", 2)));
        Assert.Equal(false, Evaluate(typeof(ContainsObjectKey<,,>), texts, ("Dictionary", byText), ("Key", "x")));
        Assert.Equal(20, Evaluate(typeof(GetValueWithValueKey<,,>), numbers, ("Dictionary", byNumber), ("Key", 2)));
        Assert.Equal(5, Evaluate(typeof(GetValueWithObjectKey<,,>), textToNumber, ("Dictionary", mixed), ("Key", "a")));
        Assert.Equal("four", Evaluate(typeof(GetObjectWithValueKey<,,>), numberToText, ("Dictionary", named), ("Key", 4)));
        Assert.Equal("w", Evaluate(typeof(GetObjectWithObjectKey<,,>), texts, ("Dictionary", byText), ("Key", "k")));

        // The remove nodes name their dictionary input Collection, not Dictionary.
        Assert.Equal("OnRemoved", Run(typeof(RemoveValueKey<,,>), numbers, ("Collection", byNumber), ("Key", 1)));
        // Removing a key that is absent takes OnDoesNotExist.
        Assert.Equal("OnDoesNotExist", Run(typeof(RemoveObjectKey<,,>), texts, ("Collection", byText), ("Key", "x")));
        Assert.Equal(new[] { 2 }, byNumber.Keys);

        // The unpack nodes take only key and value types. The node is cast to its concrete type to
        // reach its Key and Value outputs, and each output is evaluated separately.
        var unpack = (UnpackValueKeyValueValuePair<int, int>)Node(typeof(UnpackValueKeyValueValuePair<,>), new[] { typeof(int), typeof(int) }, ("Pair", new KeyValuePair<int, int>(7, 8)));
        Assert.Equal(new object?[] { 7, 8 }, new[] { Evaluate(unpack.Key), Evaluate(unpack.Value) });
        var unpackTexts = (UnpackObjectKeyObjectValuePair<string, string>)Node(typeof(UnpackObjectKeyObjectValuePair<,>), new[] { typeof(string), typeof(string) }, ("Pair", new KeyValuePair<string, string>("k", "v")));
        Assert.Equal(new object?[] { "k", "v" }, new[] { Evaluate(unpackTexts.Key), Evaluate(unpackTexts.Value) });
        var unpackMixed = (UnpackObjectKeyValueValuePair<string, int>)Node(typeof(UnpackObjectKeyValueValuePair<,>), new[] { typeof(string), typeof(int) }, ("Pair", new KeyValuePair<string, int>("k", 1)));
        Assert.Equal(new object?[] { "k", 1 }, new[] { Evaluate(unpackMixed.Key), Evaluate(unpackMixed.Value) });
        var unpackNamed = (UnpackValueKeyObjectValuePair<int, string>)Node(typeof(UnpackValueKeyObjectValuePair<,>), new[] { typeof(int), typeof(string) }, ("Pair", new KeyValuePair<int, string>(2, "v")));
        Assert.Equal(new object?[] { 2, "v" }, new[] { Evaluate(unpackNamed.Key), Evaluate(unpackNamed.Value) });
    }

    [Fact]
    public void ReadOnlyListNodes()
    {
        // ReadOnlyCollection wraps fixed arrays; it is used to test the read-only variants and the
        // ordinary IsReadOnly node.
        var numbers = new ReadOnlyCollection<int>(new[] { 4, 5 });
        var texts = new ReadOnlyCollection<string>(new[] { "x" });
        Type[] intList = { typeof(ReadOnlyCollection<int>), typeof(int) };
        Type[] textList = { typeof(ReadOnlyCollection<string>), typeof(string) };

        Assert.Equal(true, Evaluate(typeof(ReadOnlyContainsValue<,>), intList, ("Collection", numbers), ("Value", 5)));
        Assert.Equal(false, Evaluate(typeof(ReadOnlyContainsObject<,>), textList, ("Collection", texts), ("Value", "y")));
        Assert.Equal(2, Evaluate(typeof(ReadOnlyCount<,>), intList, ("Collection", numbers)));
        Assert.Equal(5, Evaluate(typeof(ReadOnlyGetAtValue<,>), intList, ("Collection", numbers), ("Index", 1)));
        Assert.Equal("x", Evaluate(typeof(ReadOnlyGetAtObject<,>), textList, ("Collection", texts), ("Index", 0)));
        Assert.Equal(-1, Evaluate(typeof(ReadOnlyIndexOfValue<,>), intList, ("Collection", numbers), ("Value", 6)));
        Assert.Equal(0, Evaluate(typeof(ReadOnlyIndexOfObject<,>), textList, ("Collection", texts), ("Value", "x")));
        Assert.Equal(false, Evaluate(typeof(ReadOnlyIsEmpty<,>), intList, ("Collection", numbers)));
        // The ordinary IsReadOnly node reports true for this wrapper.
        Assert.Equal(true, Evaluate(typeof(IsReadOnly<,>), intList, ("Collection", numbers)));
        // AddValue on a read-only collection takes OnFail, and the contents stay [4, 5].
        Assert.Equal("OnFail", Run(typeof(AddValue<,>), intList, ("Collection", numbers), ("Element", 1)));
        Assert.Equal(new[] { 4, 5 }, numbers);
    }
}
