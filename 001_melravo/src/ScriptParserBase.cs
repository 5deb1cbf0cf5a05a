/*
 * Parses a script read word by word into blocks and function calls, raising events for the script
 * start and end, each block opening and closing, each identifier and each error. Run brackets a
 * top-level ReadBlock between the start and end events; ReadBlock skips comments, recurses on each
 * opening brace and returns on the closing one. Each identifier is offered to Statement handlers
 * with a ScriptDirectorBase value, then either reported as an unknown token or read as a call with
 * a bracketed, comma-separated argument list. Any error sets a flag that stops all reading.
 */
using System;
using melravo;

public class ScriptParserBase
{
	public const string LineComment = "//";
	public const string BeginComment = "/*";
	public const string EndComment = "*/";

	//Events definitions

	#region Delegates
	public delegate void DefEventHandler(ScriptParserBase sender, EventArgs e);
	public delegate void ParseError(ScriptParserBase sender, int lineNo, string Message);
	public delegate void ParseWord(ScriptParserBase sender, int lineNo, string word, ScriptDirectorBase interpretAs);
	#endregion

	private event DefEventHandler scriptStart;
	private event DefEventHandler scriptEnd;
	private event DefEventHandler beginBlock;
	private event DefEventHandler endBlock;
	private event ParseError parseError;
	private event ParseWord statement;
	/// <summary>
	/// Set by OnThrowError and cleared by OnScriptStart; ReadBlock checks it before each word, so
	/// an error deep in a nested block unwinds every level.
	/// </summary>
	protected bool bError;
	protected string pszLastWord;
	protected ScriptReaderBase pScriptReader;

	//Script delemeter properties

	#region Script delemeter properties
	public virtual string CommandSuffix
	{
		// Derived parsers can override these delimiters; ReadBlock compares each whole word read
		// against them.
		get { return ";"; }
	}

	public virtual string BeginBlockChar
	{
		get { return "{"; }
	}

	public virtual string EndBlockChar
	{
		get { return "}"; }
	}
	#endregion

	#region event Add/Remove
	protected event DefEventHandler ScriptStart
	{
		add { scriptStart += value; }
		remove { scriptStart -= value; }
	}

	protected event DefEventHandler ScriptEnd
	{
		add { scriptEnd += value; }
		remove { scriptEnd -= value; }
	}

	protected event DefEventHandler BeginBlock
	{
		add { beginBlock += value; }
		remove { beginBlock -= value; }
	}

	protected event DefEventHandler EndBlock
	{
		add { endBlock += value; }
		remove { endBlock -= value; }
	}

	protected event ParseError ThrowError
	{
		add { parseError += value; }
		remove { parseError -= value; }
	}

	protected event ParseWord Statement
	{
		add { statement += value; }
		remove { statement -= value; }
	}
	#endregion

	public virtual string LastWord
	{
		get { return pszLastWord; }
		protected set { pszLastWord = value; }
	}


	//Constructors
	public ScriptParserBase( ScriptReaderBase reader )
	{
		// A null reader fails here at construction rather than on the first read.
		if( reader != null )
			pScriptReader = reader;
		else
			throw new NullReferenceException("ScriptReaderBase pointer is null.");
	}

	public ScriptParserBase(string script)
		: this( new ScriptReaderBase( script ) )
	{
	}


	// Runs the parser
	protected virtual void Run()
	{
		OnScriptStart();

		// The top level is read with bMain true, so an empty word ends the script instead of being
		// reported as a missing closing brace.
		ReadBlock(true);
		
		OnScriptEnd();
	}


	//Event functions
	#region OnEvents
	protected virtual void OnScriptStart()
	{
		// Clearing the flag here lets a parser run again after an earlier error.
		bError = false;

		if (scriptStart != null)
			scriptStart(this, EventArgs.Empty);
	}

	protected virtual void OnScriptEnd()
	{
		if (scriptEnd != null)
			scriptEnd(this, EventArgs.Empty);
	}

	protected virtual void OnThrowError(int lineNo, string Message)
	{
		bError = true;

		if (parseError != null)
			parseError(this, lineNo, Message);
	}

	protected virtual void OnStatement(int lineNo, string word, ScriptDirectorBase in_ActionToTake)
	{
		if (statement != null)
			statement(this, lineNo, word, in_ActionToTake);
	}

	protected virtual void OnBeginBlock()
	{
		if (beginBlock != null)
			beginBlock(this, EventArgs.Empty);
	}

	protected virtual void OnEndBlock()
	{
		if (endBlock != null)
			endBlock(this, EventArgs.Empty);
	}
	#endregion


	/*

	  ReadBlock
	  
	 */

	protected virtual bool ReadBlock(bool bMain)
	{
		string szWord = "";

		while (!pScriptReader.End())
		{
			if (bError)
				return false;

			szWord = pScriptReader.ReadWord();
			LastWord = szWord;

			// Inside a nested block an empty word means the input ran out before the closing
			// brace.
			if (string.IsNullOrEmpty(szWord) && !bMain)
			{
				OnThrowError(pScriptReader.CurrentLiteralLine(), "Missing EndBlockChar.");
				return false;
			}

			if (szWord == LineComment)
			{
				pScriptReader.SkipToEndOfLine();
			}

			else if ( szWord == BeginComment )
			{
				pScriptReader.SkipToEndCommentBlock();
			}

			else if (szWord == BeginBlockChar)
			{
				OnBeginBlock();
				// The nested result is ignored; an error inside it is caught by the bError check
				// on the next pass.
				ReadBlock(false);
			}

			else if (szWord == EndBlockChar)
			{
				OnEndBlock();
				// At the top level a closing brace also ends reading and returns true.
				return true;
			}

			else if (szWord == CommandSuffix)
				;

			else
			{
				// Only the top level reaches here with an empty word, since a nested block has
				// already reported it above.
				if (string.IsNullOrEmpty( szWord ))
				{
					if (bMain)
						return true;
				}

				if ( REGEX.IsIdentifier(szWord) )
				{
					ScriptDirectorBase action = ScriptDirectorBase.Methods.ReadFunction;
					OnStatement(pScriptReader.CurrentLiteralLine(), szWord, action);

					// The type is checked after the handlers have run: Error stops parsing with an
					// unknown-token error, ReadFunction parses a call, and any other type skips
					// the word.
					switch (action.Type)
					{
						case ScriptDirectorBase.TokenType.Error:
							OnThrowError(pScriptReader.CurrentLiteralLine(), string.Format("Unknown token. \"{0}\"", szWord));
							return false;

						case ScriptDirectorBase.TokenType.ReadFunction:
							ReadFunction(szWord);
							break;
					}
				}
				else
				{
					OnThrowError(pScriptReader.CurrentLiteralLine(), string.Format("\"{0}\", is not a valid identifier.", szWord));
					return false;
				}
			}
		}

		// Returns false when the reader reaches the end before a closing brace or an empty word.
		return false;
	}

	/// <summary>
	/// Reads a call after its name: an opening bracket, arguments separated by commas, then a
	/// closing bracket; for print(a, "b") it reads (, a, the comma, "b" and ) and collects two
	/// arguments.
	/// </summary>
	private void ReadFunction(string name)
	{
		Command c = new Command(name);
		string szBracket = pScriptReader.ReadWord();

		if (szBracket != "(")
		{
			OnThrowError(pScriptReader.CurrentLiteralLine(), "Missing open bracket (.");
			return;
		}

		Var v;
		do
		{
			v = pScriptReader.ReadVar();

			// A call with no arguments closes at once.
			if (v.Value == ")" && c.PARAMS.Count == 0)
				return;

			if (v.ParseError)
			{
				// A partial string gets its own message; any other parse failure gives a general
				// one.
				OnThrowError(pScriptReader.CurrentLiteralLine(), (v.Type == Var.PType.Partstring) ? "String not correctly typed." : "Parse error.");
				return;
			}
			else if (v.Type == Var.PType.Syntax)
			{
				OnThrowError(pScriptReader.CurrentLiteralLine(), string.Format("Invalid token. \"{0}\"", v.Value));
				return;
			}

			// Each argument is followed by a comma or by the closing bracket.
			c.PARAMS.Add(v);
			v = pScriptReader.ReadVar();
		} while (v.Value == ",");

		if (v.Value == ")")
			return;

		// Any other separator, such as a missing comma in f(a b), ends with this error.
		OnThrowError(pScriptReader.CurrentLiteralLine(), string.Format("Invalid token. \"{0}\"\nComma expected.", v.Value));
	}
}
