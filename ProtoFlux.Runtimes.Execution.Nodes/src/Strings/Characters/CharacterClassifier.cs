/*
 * Boolean nodes that test one UTF-16 char against a Unicode category. The abstract base evaluates
 * the Character input once per computation and passes it to Classify. Each subclass overrides
 * Classify with the matching char predicate. Because the input is a single char, characters
 * outside the Basic Multilingual Plane arrive only as surrogate halves, so IsSurrogate is the
 * predicate that recognizes them.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters;

[NodeCategory("Strings/Characters")]
public abstract class CharacterClassifier : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<char> Character;

	protected abstract bool Classify(char ch);

	protected override bool Compute(ExecutionContext context)
	{
		var ch = Character.Evaluate(context);
		return Classify(ch);
	}
}

public class IsControl : CharacterClassifier
{
	protected override bool Classify(char ch) => char.IsControl(ch);
}

public class IsDigit : CharacterClassifier
{
	protected override bool Classify(char ch) => char.IsDigit(ch);
}

public class IsLetter : CharacterClassifier
{
	protected override bool Classify(char ch) => char.IsLetter(ch);
}

public class IsLetterOrDigit : CharacterClassifier
{
	protected override bool Classify(char ch) => char.IsLetterOrDigit(ch);
}

public class IsLower : CharacterClassifier
{
	protected override bool Classify(char ch) => char.IsLower(ch);
}

public class IsNumber : CharacterClassifier
{
	/// <summary>
	/// Unlike IsDigit, which accepts only decimal digits, this also accepts other numeric
	/// characters such as '½'.
	/// </summary>
	protected override bool Classify(char ch) => char.IsNumber(ch);
}

public class IsPunctuation : CharacterClassifier
{
	protected override bool Classify(char ch) => char.IsPunctuation(ch);
}

public class IsSeparator : CharacterClassifier
{
	/// <summary>
	/// Tab counts as a control character, not a separator, so it is false here but true for
	/// IsWhiteSpace.
	/// </summary>
	protected override bool Classify(char ch) => char.IsSeparator(ch);
}

public class IsSurrogate : CharacterClassifier
{
	protected override bool Classify(char ch) => char.IsSurrogate(ch);
}

public class IsSymbol : CharacterClassifier
{
	protected override bool Classify(char ch) => char.IsSymbol(ch);
}

public class IsUpper : CharacterClassifier
{
	protected override bool Classify(char ch) => char.IsUpper(ch);
}

public class IsWhiteSpace : CharacterClassifier
{
	protected override bool Classify(char ch) => char.IsWhiteSpace(ch);
}
