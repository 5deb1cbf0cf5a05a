using System;

namespace melravo
{
	// Script reader utility methods
	public class ScriptReaderBase
	{
		/// <summary>
		/// Empty or null text is rejected, so pszBuf always holds at least one character.
		/// </summary>
		public ScriptReaderBase(string szScriptText)
		{
			pointer = 0; // 0 index

			if (string.IsNullOrEmpty(szScriptText))
				throw new Exception("String is empty.");

			pszBuf = szScriptText;
		}

		/// <summary>
		/// Letters and digits are never separators; anything not in the list, such as '_', counts
		/// as part of a word.
		/// </summary>
		public virtual bool IsSeparator(char c)
		{
			// alpha
			if (Char.IsNumber(c) || Char.IsLetter(c))
				return false;

			// signs
			switch (c)
			{
				case '+':
				case '*':
				case '-':
				case '/':
				case ',':
				case '\\':
				case ';':
				case '{':
				case '}':
				case '(':
				case ')':
				case '!':
				case '>':
				case '<':
				case '|':
				case ':':
				case '[':
				case ']':
				case '^':
				case '%':
				case '\u00A3':
				case '.':
				case '?':
				case '=':
				case '&':
				case '\"':
				case '$':
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// Takes a one-character string so it works directly on PeekChar results; the empty string
		/// is not whitespace.
		/// </summary>
		public virtual bool IsWhiteSpace(string c)
		{
			return c == " " || c == "\t" || c == "\n" || c == "\r";
		}

		public virtual Var ReadVar()
		{
			return new Var(ReadWord());
		}

		/// <summary>
		/// Returns the next token: a word, a symbol run, a two-character operator or string
		/// contents; comments are skipped. Returns "" at the end.
		/// </summary>
		public virtual string ReadWord()
		{
			string szWord = "", tempChar = "";
            nLastPosition = pointer;

			if (InString(pointer))
			{
				// NOTE: If the return cannot be mistaken it means we have another return that should never
				// get there. So, if you find it, in most cases add some extra tokens.

				tempChar = PeekChar();

				while (IsWhiteSpace(tempChar))
				{
					AdvancePointer();
					tempChar = PeekChar();
				}

				// if this is true, we have reached the end

				if (string.IsNullOrEmpty(tempChar))
					return szWord;

				AdvancePointer();
				szWord += tempChar;

				// if this is true, we have another identifier or name
				if (!IsSeparator(tempChar[0]))
				{
					for (; InString(pointer); )
					{
						tempChar = PeekChar();

						if (IsSeparator(tempChar[0]))
							break; // we've reached a separator so return
						if (IsWhiteSpace(tempChar))
							break; // this is a whitespace, that's enough for an identifier or name

						szWord += tempChar;
						AdvancePointer();
					}

					// return identifier or name


					return szWord;
				}
				else
				{
					// otherwise, we have a symbol
					if (tempChar[0] == ',') // if this is a comma return it
						return szWord;

					if (tempChar[0] == ';') // if this is a semi-colon return it
						return szWord;

					if (tempChar[0] == '(') // if this is an open parenthesis return it
						return szWord;

					if (tempChar[0] == ')') // if this is a close parenthesis return it
						return szWord;

					if (tempChar[0] == '{') // if this is an open brace return it
						return szWord;

					if (tempChar[0] == '}') // if this is a close brace return it
						return szWord;

					if (tempChar[0] == '[') // if this is an open bracket return it
						return szWord;

					if (tempChar[0] == ']') // if this is a close bracket return it
						return szWord;

					if (tempChar[0] == '\\') // if this is an escape char return it
						return szWord;

					// The opening quote is dropped; ReadString returns only the contents.
					if (tempChar[0] == '\"') // if start string return string
						return ReadString();

					// A minus is joined to whatever token follows, e.g. "-5" or "- x" both give
					// "-" plus the next word.
					if (tempChar[0] == '-') // possible negation check
						return szWord + ReadWord();

					// PeekChar gives "" at the end of the text, where no second character can
					// join the symbol.
					string next = PeekChar();

					// return comment line/block

					if (next.Length > 0 && ((next[0] == '/' && tempChar[0] == '/') ||
						(tempChar[0] == '*' && next[0] == '/') ||
						(next[0] == '*' && tempChar[0] == '/') ||
						(next[0] == '=' && tempChar[0] == '=')  ||
						(next[0] == '=' && tempChar[0] == '!') ||
						(next[0] == '=' && tempChar[0] == '>') ||
						(next[0] == '=' && tempChar[0] == '<') ||
						(next[0] == '&' && tempChar[0] == '&') ||
						(next[0] == '|' && tempChar[0] == '|')))
					{
						szWord += next;
						AdvancePointer();

						// Comments are consumed and the following token is read recursively in
						// their place.
						if (szWord == "//") // it has reached the end of the comment block, try again
						{
							SkipToEndOfLine();
							return ReadWord();
						}
						else if (szWord == "/*") // keep going until the line is closed
						{
							SkipToEndCommentBlock();
							return ReadWord();
						}
						else
						{
							return szWord;
						}
					}

					// yes it is a symbol, so any other symbol would also be a symbol except for a space
					for (; InString(pointer); )
					{
                        tempChar = PeekChar();

						if (IsSeparator(tempChar[0]) == false)
							return szWord; // we've reached non-space so return

						if (IsWhiteSpace(tempChar) == true)
							break; // this is a whitespace, so return

						szWord += tempChar;
						AdvancePointer();
					}

					return szWord;
				}
			}

			return szWord;
		}

		public virtual Var PeekVar()
		{
			return new Var(PeekWord());
		}

		/// <summary>
		/// Reads a token and then restores the position and both line counters, so the stream is
		/// unchanged.
		/// </summary>
		public virtual string PeekWord()
		{
			int original = pointer;
			int current_code_line = nCurrentCodeLine;
			int current_line = nCurrentLine;

			string szWord = ReadWord();

			pointer = original; // restore pointer to original index
			nCurrentCodeLine = current_code_line;
			nCurrentLine = current_line;

			return szWord; // return structure
		}

		public virtual int CurrentCodeLine()
		{
			return nCurrentCodeLine;
		}

		public virtual int CurrentLiteralLine()
		{
			return nCurrentLine;
		}

		/// <summary>
		/// Stops just after the '\n', or at the end of the text if there is none.
		/// </summary>
		public virtual void SkipToEndOfLine()
		{
			if (!InString(pointer))
				return;

			// find the end of line
			for (string line = PeekChar(); line != "\n"; line = PeekChar())
			{
				AdvancePointer();

				if (!InString(pointer))
					return; // end of string
			}

			AdvancePointer(); // skip '\n'
		}

		public virtual void SkipToEndCommentBlock()
		{
			if (!InString(pointer))
				return;

			string szCurrentChar = PeekChar();

			do
			{
				AdvancePointer();

				if (szCurrentChar == "*" && PeekChar() == "/")
				{
					AdvancePointer();
					return;
				}
				else
				{
					szCurrentChar = PeekChar();
				}
			}
			while (InString(pointer));
		}

		public virtual bool ReadComma()
		{
			return ReadWord() == ",";
		}

		/// <summary>
		/// Reads raw text up to a comma, line end or '\0'; the comma is left unread, but the line
		/// ending is consumed.
		/// </summary>
		public virtual string ReadUntilComma()
		{
			string text = ""; // text is the current content
			string c = ""; // c is the character we fetch to apply
			
			// should loop until:

			// end of file

			// check for comma
			// check for whitespace, tab or space, then add
			// check for newline, but check for carriage return as well

			for (; ; )
			{
				if (!InString(pointer))
					return text;

				c = PeekChar();

				if (c == " " || c == "\t")
				{
					// add normal space
					text += c;
				}
				else if (c == "\r")
				{
					// check for carriage return, most notably u0d or u0a
					AdvancePointer(); // found return, so skip and ensure it's newline
					c = PeekChar();

					if (c == "\n")
					{
						AdvancePointer(); // skip the newline
						return text; // end of line
					}

					// our carriage return wasn't followed by a newline but maybe it was a space or tab
					// restart the loop to double-check content
					continue;
				}
				else if (c == "\n")
				{
					AdvancePointer(); // skip the lone newline
					return text; // end of line
				}
				else if (c == ",")
				{
					return text; // comma reached
				}
				else if (c == "\0")
				{
					return text; // null
				}
				else
				{
					// we've checked against any escape/sentinel values, so general content
					// add normally
					text += c;
				}

				// and advance by 1
				AdvancePointer();

				// and now loop again
			}
		}

		// this function does exactly what it looks like
		protected virtual string ReadString()
		{
			string szString = "", tempChar = "";

			// well, not quite, due to the parsers nature it needs some 'negotiations'
			
			for (; ; )
			{
				// Text that ends inside the string gives a partial string, as a line end does.
				if (!InString(pointer))
					return "\0\0\0" + szString;

				tempChar	= PeekChar();

				AdvancePointer();

				// An unclosed string stops at the line end and gets a "\0\0\0" prefix, which Var
				// treats as a partial string.
				if (tempChar == "\n" || tempChar == "\r")
					return	"\0\0\0" + szString;

				if (tempChar == "\"")
					return szString; // when we reach a " it is considered the end

				szString	+= tempChar;
			}
		}

		protected virtual string PeekChar()
		{
			if (!InString(pointer))
				return "";
			
			return pszBuf.Substring(pointer, 1);
		}

		protected virtual string PeekNext()
		{
            if (!InString(pointer + 1))
                return "";

			return pszBuf.Substring(pointer + 1, 1);
		}

		/// <summary>
		/// Looks ahead without moving the pointer; returns "" if only whitespace remains.
		/// </summary>
		protected virtual string PeekNextNonWhitespace()
		{
			int ptr = pointer;
			string next = " "; // init

			while (IsWhiteSpace(next))
			{
				if (!InString(ptr))
					return ""; // null, don't include whitespace

                next = pszBuf.Substring(ptr++, 1);
			}

			// result is in string, return it
			return next;
		}

		protected virtual bool InString(long ptr)
		{
			return ptr < pszBuf.Length && ptr >= 0;
		}

		/// <summary>
		/// Tracks two counters: literal lines by '\n', and code lines by each ';', '{' or '}'.
		/// </summary>
		protected virtual void AdvancePointer()
		{
			// but let's not forget about line number counting, yes that too

			if (pszBuf[pointer] == '\n')
			{
				nCurrentLine++;
			}
			else if (pszBuf[pointer] == ';' || pszBuf[pointer] == '{' || pszBuf[pointer] == '}')
			{
				nCurrentCodeLine++;
			}

			pointer++;
		}

		// NOT advance
		protected virtual void NegatePointer()
		{
			pointer--;

			if (pszBuf[pointer] == '\n')
			{
				nCurrentLine--;
			}
			else if (pszBuf[pointer] == ';' || pszBuf[pointer] == '{' || pszBuf[pointer] == '}')
			{
				// effectively reversed. applied AFTER rewind
				nCurrentCodeLine--;
			}
		}

		public virtual bool End()
		{
			return !InString(pointer);
		}

		protected string pszBuf;

		protected int pointer,
			nCurrentCodeLine,
			nCurrentLine,
            nLastPosition;
	}
}
