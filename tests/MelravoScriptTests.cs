/*
 * Drives the script parser, reader and token classifier through xUnit checks. RecordingParser
 * turns each parser event into a string, so a test compares the whole event sequence of one run,
 * including "error <line>: <message>" entries and the closing "end". The reader and Var tests call
 * those classes directly and check words, line counts and token kinds.
 */
using System;
using System.Collections.Generic;
using melravo;
using Xunit;

public class MelravoScriptTests
{
	/// <summary>A parser as a caller writes one: it subscribes to the events and records them.</summary>
	class RecordingParser : ScriptParserBase
	{
		/// <summary>
		/// Events in the order they are raised; Parse returns this same list, so a second Parse
		/// would append to it.
		/// </summary>
		public readonly List<string> Events = new List<string>();
		/// <summary>
		/// When set, each Statement call overwrites the action's type with this value, so a test
		/// can make the parser treat a statement as, for example, an error.
		/// </summary>
		public ScriptDirectorBase.TokenType? Choice;

		public RecordingParser(string script) : base(script)
		{
			ScriptStart += delegate { Events.Add("start"); };
			ScriptEnd += delegate { Events.Add("end"); };
			BeginBlock += delegate { Events.Add("{"); };
			EndBlock += delegate { Events.Add("}"); };
			// The word is recorded before the type is chosen, so the statement that triggers an
			// error appears in the list ahead of its error entry.
			Statement += (s, line, word, action) => { Events.Add(word); if (Choice.HasValue) action.Type = Choice.Value; };
			ThrowError += (s, line, message) => Events.Add("error " + line + ": " + message);
		}

		public List<string> Parse() { Run(); return Events; }
	}

	[Fact]
	public void ParserReadsCallsAndBlocks()
	{
		Assert.Equal(new[] { "start", "foo", "{", "bar", "}", "end" },
			new RecordingParser("foo(1, \"two\", x); { bar(); }").Parse());
	}

	[Theory]
	[InlineData("\n1abc();", "error 1: \"1abc\", is not a valid identifier.")]
	[InlineData("foo(\"a b);\nbar();", "error 1: String not correctly typed.")]
	[InlineData("foo(1 2);", "error 0: Invalid token. \"2\"\nComma expected.")]
	[InlineData("foo(1, 99999999999);", "error 0: Parse error.")]
	[InlineData("foo(1, + 2);", "error 0: Invalid token. \"+\"")]
	[InlineData("foo 1;", "error 0: Missing open bracket (.")]
	[InlineData("{ foo(); ", "error 0: Missing EndBlockChar.")]
	public void ParserReportsErrors(string script, string error)
	{
		List<string> events = new RecordingParser(script).Parse();
		Assert.Contains(error, events);
		// Even after an error, the end event must still be the last one raised.
		Assert.Equal("end", events[events.Count - 1]);
	}

	[Fact]
	public void StatementHandlerChoosesError()
	{
		RecordingParser parser = new RecordingParser("foo(); bar();") { Choice = ScriptDirectorBase.TokenType.Error };
		// Choosing Error for the first statement stops the run there: bar is never reported, and
		// end still follows the error.
		Assert.Equal(new[] { "start", "foo", "error 0: Unknown token. \"foo\"", "end" }, parser.Parse());
	}

	[Fact]
	public void ReaderReadsWordsAndCountsLines()
	{
		ScriptReaderBase reader = new ScriptReaderBase("a_1 == -5; // note\n/* x\n */ b(c)\n  text, more\r\nlast");
		Assert.Equal("a_1", reader.ReadWord());
		Assert.Equal("==", reader.PeekWord());
		Assert.Equal("==", reader.ReadWord());
		Assert.Equal("-5", reader.ReadWord());
		Assert.Equal(";", reader.ReadWord());
		Assert.Equal(1, reader.CurrentCodeLine());
		Assert.Equal("b", reader.ReadWord());
		// Two newlines come before b, so its literal line is 2 when counted from zero.
		Assert.Equal(2, reader.CurrentLiteralLine());
		Assert.Equal(new[] { "(", "c", ")" }, new[] { reader.ReadWord(), reader.ReadWord(), reader.ReadWord() });
		// After ")" only the line break is left on that line, so the text up to a comma or line
		// end is empty. The next call keeps the leading spaces and stops at the comma.
		Assert.Equal("", reader.ReadUntilComma());
		Assert.Equal("  text", reader.ReadUntilComma());
		Assert.True(reader.ReadComma());
		// The CRLF ends this piece, so the following ReadWord starts on "last".
		Assert.Equal(" more", reader.ReadUntilComma());
		Assert.Equal("last", reader.ReadWord());
		Assert.True(reader.End());
		// Past the end, ReadWord returns an empty string rather than throwing, while an empty
		// script is refused at construction.
		Assert.Equal("", reader.ReadWord());
		Assert.Throws<Exception>(() => new ScriptReaderBase(""));
		ScriptReaderBase symbolLast = new ScriptReaderBase("x=");
		Assert.Equal(new[] { "x", "=" }, new[] { symbolLast.ReadWord(), symbolLast.ReadWord() });
	}

	[Theory]
	[InlineData("-12", Var.PType.Integer)]
	[InlineData("_name2", Var.PType.Keyword)]
	[InlineData("two words", Var.PType.String)]
	[InlineData("\0\0\0two words", Var.PType.Partstring)]
	[InlineData("2abc", Var.PType.Error)]
	[InlineData("2147483648", Var.PType.Error)]
	[InlineData("<=", Var.PType.Syntax)]
	public void VarTypes(string token, Var.PType type)
	{
		Var v = new Var(token);
		Assert.Equal(type, v.Type);
		// ParseError is expected to be true exactly for Error and Partstring tokens, and false for
		// every other kind.
		Assert.Equal(type == Var.PType.Error || type == Var.PType.Partstring, v.ParseError);
	}
}
