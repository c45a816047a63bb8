/*
 * Tests the string, character, date and time, URI and variable-action nodes, with most checks
 * aimed at edge input. That input includes indices at or past the end, empty items, invalid dates
 * and blank text. Each test uses one context, changes host inputs with SetValue and evaluates the
 * same wiring again. The last test switches to EngineGraph so impulse-driven actions can run
 * against a stored variable through ExternalCall.
 */
using System.Globalization;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution.Nodes.Actions;
using ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;
using ProtoFlux.Runtimes.Execution.Nodes.Strings;
using ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;
using ProtoFlux.Runtimes.Execution.Nodes.Utility.Uris;
using Xunit;
using Chars = ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters;
using ExecutionContext = ProtoFlux.Runtimes.Execution.ExecutionContext;

namespace ProtoFlux.Tests;

public class StringTimeUtilityTests
{
    /// <summary>
    /// In "hello world" the "o"s sit at indices 4 and 7. Start index 6 is the "w", so the first "o"
    /// is skipped.
    /// </summary>
    [Fact]
    public void SubstringIndexOfAndReplaceHandleIndicesPastTheEnd()
    {
        var g = new Graph();
        var ctx = new TestContext();
        var text = g.Object("hello world");
        var start = g.Value(6);
        var sub = g.Add<Substring>();
        var index = g.Add<IndexOfString>();
        var replace = g.Add<ReplaceSubstring>();
        var replaceFirst = g.Add<ReplaceFirstSubstring>();
        g.Connect(sub, "Str", text);
        g.Connect(sub, "StartIndex", start);
        g.Connect(index, "Str", text);
        g.Connect(index, "Part", g.Object("o"));
        g.Connect(index, "StartIndex", start);
        g.Connect(replace, "Str", text);
        g.Connect(replace, "SearchFor", g.Object("o"));
        g.Connect(replace, "ReplaceWith", g.Object("0"));
        g.Connect(replaceFirst, "Str", text);
        g.Connect(replaceFirst, "SearchFor", g.Object("o"));
        g.Connect(replaceFirst, "ReplaceWith", g.Object("[o]"));
        g.Connect(replaceFirst, "StartIndex", start);

        Assert.Equal("world", g.Runtime.EvaluateObject<string>(sub, ctx));
        Assert.Equal(7, g.Runtime.EvaluateValue<int>(index, ctx));
        Assert.Equal("hell0 w0rld", g.Runtime.EvaluateObject<string>(replace, ctx));
        // ReplaceFirst searches from index 6, so only the "o" at 7 changes and the one at 4 is
        // kept.
        Assert.Equal("hello w[o]rld", g.Runtime.EvaluateObject<string>(replaceFirst, ctx));

        // Connecting Length afterwards limits the substring to three characters from index 6.
        g.Connect(sub, "Length", g.Value(3));
        Assert.Equal("wor", g.Runtime.EvaluateObject<string>(sub, ctx));

        // Index 11 equals the string length. The expected results are an empty substring, −1 from
        // IndexOf and an unchanged string from ReplaceFirst, with no exception.
        start.SetValue(11);
        Assert.Equal("", g.Runtime.EvaluateObject<string>(sub, ctx));
        Assert.Equal(-1, g.Runtime.EvaluateValue<int>(index, ctx));
        Assert.Equal("hello world", g.Runtime.EvaluateObject<string>(replaceFirst, ctx));

        // Index is unconnected, so insertion happens at 0, and inserting into an empty string
        // gives the value itself.
        var insert = g.Add<StringInsert>();
        g.Connect(insert, "Str", g.Object(""));
        g.Connect(insert, "Value", g.Object("hi"));
        Assert.Equal("hi", g.Runtime.EvaluateObject<string>(insert, ctx));
    }

    [Fact]
    public void JoinAndSplitKeepEmptyItemsUnlessAskedToDropThem()
    {
        var g = new Graph();
        var ctx = new TestContext();
        var join = g.Add<StringJoin>();
        foreach (var item in new[] { "a", "", "c" })
            Assert.True(g.Runtime.ConnectListInput(join, "Inputs", g.Object(item)).connected);
        g.Connect(join, "Separator", g.Object(", "));
        Assert.Equal("a, , c", g.Runtime.EvaluateObject<string>(join, ctx));

        var split = g.Add<SplitString>();
        var removeEmpty = g.Value(false);
        g.Connect(split, "String", join);
        g.Connect(split, "Separator", g.Object(","));
        // Splitting on "," gives "a", " " and " c". Trimming turns the middle one into "", which
        // RemoveEmptyEntries then drops.
        g.Connect(split, "TrimEntries", g.Value(true));
        g.Connect(split, "RemoveEmptyEntries", removeEmpty);
        Assert.Equal(new[] { "a", "", "c" }, g.Runtime.EvaluateObject<string[]>(split, ctx));
        removeEmpty.SetValue(true);
        Assert.Equal(new[] { "a", "c" }, g.Runtime.EvaluateObject<string[]>(split, ctx));
    }

    [Fact]
    public void CharactersAreClassifiedAndCaseConverted()
    {
        var g = new Graph();
        var ctx = new TestContext();
        // In "x7q", index 1 is '7', index 2 is 'q' and index 3 is past the end.
        var position = g.Value(1);
        var character = g.Add<Chars.GetCharacter>();
        var isDigit = g.Add<Chars.IsDigit>();
        var isControl = g.Add<Chars.IsControl>();
        var upper = g.Add<Chars.ToUpper>();
        g.Connect(character, "Str", g.Object("x7q"));
        g.Connect(character, "Index", position);
        g.Connect(isDigit, "Character", character);
        g.Connect(isControl, "Character", character);
        g.Connect(upper, "Character", character);

        Assert.Equal('7', g.Runtime.EvaluateValue<char>(character, ctx));
        Assert.True(g.Runtime.EvaluateValue<bool>(isDigit, ctx));
        position.SetValue(2);
        Assert.False(g.Runtime.EvaluateValue<bool>(isDigit, ctx));
        Assert.Equal('Q', g.Runtime.EvaluateValue<char>(upper, ctx));
        position.SetValue(3);
        // Reading past the end yields '\0', which counts as a control character.
        Assert.Equal('\0', g.Runtime.EvaluateValue<char>(character, ctx));
        Assert.True(g.Runtime.EvaluateValue<bool>(isControl, ctx));
    }

    [Fact]
    public void RichTextTagsAreStripped()
    {
        var g = new Graph();
        var strip = g.Add<StripRTF_Tags>();
        // Tag spans such as "<b>" and "<color=#ff0000>" are removed. "<3" has no closing bracket,
        // so it stays.
        g.Connect(strip, "String", g.Object("<b>bold</b> and <color=#ff0000>red</color> <3"));
        Assert.Equal("bold and red <3", g.Runtime.EvaluateObject<string>(strip, new TestContext()));
    }

    [Fact]
    public void DatesAreBuiltShiftedByTimeSpansAndTakenApart()
    {
        var g = new Graph();
        var ctx = new TestContext();
        var date = g.Add<ConstructDateTime>();
        var month = g.Value(2);
        g.Connect(date, "Year", g.Value(2024));
        g.Connect(date, "Month", month);
        g.Connect(date, "Day", g.Value(28));
        g.Connect(date, "Hour", g.Value(22));
        g.Connect(date, "Minute", g.Value(15));
        g.Connect(date, "Kind", g.Value(System.DateTimeKind.Utc));
        var span = g.Add<TimeSpanFromHours>();
        g.Connect(span, "Value", g.Value(3.5));
        // 22:15 on 28 February 2024 plus 3.5 hours crosses midnight to 01:45 on the 29th, a day
        // that exists because 2024 is a leap year.
        var sum = g.Add<Add_DateTime_TimeSpan>();
        g.Connect(sum, "A", date);
        g.Connect(sum, "B", span);
        var day = g.Add<DateTimeDay>();
        var hour = g.Add<DateTimeHour>();
        var minute = g.Add<DateTimeMinute>();
        g.Connect(day, "DateTime", sum);
        g.Connect(hour, "DateTime", sum);
        g.Connect(minute, "DateTime", sum);
        var sameSpan = g.Add<TimeSpanFromHours>();
        g.Connect(sameSpan, "Value", g.Value(3.5));
        var spanHours = g.Add<TimeSpanHours>();
        var spanMinutes = g.Add<TimeSpanMinutes>();
        var spanTotalMinutes = g.Add<TimeSpanTotalMinutes>();
        g.Connect(spanHours, "TimeSpan", sameSpan);
        g.Connect(spanMinutes, "TimeSpan", sameSpan);
        g.Connect(spanTotalMinutes, "TimeSpan", sameSpan);

        Assert.Equal(new DateTime(2024, 2, 28, 22, 15, 0, System.DateTimeKind.Utc), g.Runtime.EvaluateValue<DateTime>(date, ctx));
        // The expected DateTime has no Kind, but DateTime equality compares ticks only, so the UTC
        // Kind does not affect the check.
        Assert.Equal(new DateTime(2024, 2, 29, 1, 45, 0), g.Runtime.EvaluateValue<DateTime>(sum, ctx));
        Assert.Equal(new[] { 29, 1, 45 }, new INode[] { day, hour, minute }.Select(n => g.Runtime.EvaluateValue<int>((IOutput)n, ctx)));
        // A 3.5-hour span has an hours component of 3, a minutes component of 30, and 210 total
        // minutes.
        Assert.Equal(new[] { 3, 30 }, new INode[] { spanHours, spanMinutes }.Select(n => g.Runtime.EvaluateValue<int>((IOutput)n, ctx)));
        Assert.Equal(210.0, g.Runtime.EvaluateValue<double>(spanTotalMinutes, ctx));
        var spanText = g.Add<ToString_TimeSpan>();
        g.Connect(spanText, "V", sameSpan);
        // Custom TimeSpan formats need literal characters escaped, hence the backslash before the
        // colon.
        g.Connect(spanText, "Format", g.Object(@"hh\:mm"));
        Assert.Equal("03:30", g.Runtime.EvaluateObject<string>(spanText, ctx));
        var time = g.Add<FormatAsTime>();
        // 3599.999 seconds rounded to two decimals is 3600.00, which carries into a full hour. The
        // invariant culture fixes the decimal separator.
        g.Connect(time, "Time", g.Value(3599.999f));
        g.Connect(time, "FormatProvider", g.Object<IFormatProvider>(CultureInfo.InvariantCulture));
        Assert.Equal("1:00:00.00", g.Runtime.EvaluateObject<string>(time, ctx));

        // Month 13 is invalid, and the node is expected to yield default(DateTime) instead of
        // throwing.
        month.SetValue(13);
        Assert.Equal(default(DateTime), g.Runtime.EvaluateValue<DateTime>(date, ctx));
    }

    [Fact]
    public void UrisAreBuiltFromTextAndTheirDataEscaped()
    {
        var g = new Graph();
        var ctx = new TestContext();
        // Text with no scheme is read as http, and the %20 escape survives in AbsolutePath.
        var text = g.Object("example.com/docs/a%20b?page=2");
        var uri = g.Add<StringToAbsoluteURI>();
        g.Connect(uri, "Input", text);

        var built = g.Runtime.EvaluateObject<Uri>(uri, ctx);
        Assert.Equal(new[] { "http", "example.com", "/docs/a%20b", "?page=2" }, new[] { built.Scheme, built.Host, built.AbsolutePath, built.Query });
        text.SetValue("ftp://files.example.org:2121/x");
        Assert.Equal(("ftp", 2121), (g.Runtime.EvaluateObject<Uri>(uri, ctx).Scheme, g.Runtime.EvaluateObject<Uri>(uri, ctx).Port));
        // Whitespace-only text gives null rather than a Uri.
        text.SetValue("   ");
        Assert.Null(g.Runtime.EvaluateObject<Uri>(uri, ctx));

        var escape = g.Add<EscapeUriDataString>();
        var unescape = g.Add<UnescapeUriDataString>();
        g.Connect(escape, "String", g.Object("a b&c=d"));
        g.Connect(unescape, "String", escape);
        // The space, '&' and '=' become %20, %26 and %3D, and unescaping restores the original
        // text.
        Assert.Equal("a%20b%26c%3Dd", g.Runtime.EvaluateObject<string>(escape, ctx));
        Assert.Equal("a b&c=d", g.Runtime.EvaluateObject<string>(unescape, ctx));
    }

    /// <summary>
    /// A variable kept in the runtime's store, standing in for the engine's stored variable node.
    /// </summary>
    [Fact]
    public void WriteAndIncrementActionsChangeAStoredVariable()
    {
        // Host is never called, so Context builds the context directly from the world.
        var g = new EngineGraph();
        var context = g.Context();
        var variable = g.Add<StoredValue<int>>();
        var call = g.Add<ExternalCall<FrooxEngineContext>>();
        var write = g.Add<ValueWrite<FrooxEngineContext, int>>();
        var increment = g.Add<ValueIncrement<FrooxEngineContext, int>>();
        var decrement = g.Add<ValueIndirectDecrement<FrooxEngineContext, int>>();
        var value = g.Add<ExternalValueInput<FrooxEngineContext, int>>();
        var failed = g.Add<ExternalImpulseDisplay<FrooxEngineContext>>();
        // Counts the OnFail pulses that reach the display through its OnPulsed callback.
        int failures = 0;
        failed.OnPulsed = _ => failures++;
        Assert.True(g.Runtime.SetReference(write, "Variable", variable).connected);
        Assert.True(g.Runtime.SetReference(increment, "Variable", variable).connected);
        g.Connect(write, "Value", value);
        // First run: the call writes 41, and OnWritten increments it to 42. The decrement has no
        // Variable connected, so it pulses OnFail once.
        Graph.Impulse(call, "Target", write);
        Graph.Impulse(write, "OnWritten", increment);
        Graph.Impulse(increment, "OnWritten", decrement);
        Graph.Impulse(decrement, "OnFail", failed);

        value.SetValue(41);
        call.Execute(context);
        Assert.Equal(42, g.Runtime.EvaluateValue<int>(variable, context));
        Assert.Equal(1, failures);

        // Second run: the decrement now reaches the same variable through a reference output. The
        // call starts at the increment, so the value goes 42 → 43 → 42 with no further failure.
        var reference = g.Add<ReferenceToOutput<IVariable<FrooxEngineContext, int>>>();
        reference.SetReferenceTarget(0, variable);
        g.Connect(decrement, "Variable", reference);
        Graph.Impulse(call, "Target", increment);
        call.Execute(context);
        Assert.Equal(42, g.Runtime.EvaluateValue<int>(variable, context));
        Assert.Equal(1, failures);
    }
}
