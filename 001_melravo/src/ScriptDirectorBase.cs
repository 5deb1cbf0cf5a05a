namespace melravo
{
	/// <summary>
	/// Tells ScriptParserBase how to read the statement that a Statement handler was given.
	/// </summary>
	public class ScriptDirectorBase
	{
		public enum TokenType
		{
			Error,
			ReadFunction,
		}

		public ScriptDirectorBase(TokenType type)
		{
			Type = type;
		}

		/// <summary>
		/// A handler may change it; the parser reads it once the handlers return.
		/// </summary>
		public TokenType Type { get; set; }

		public static class Methods
		{
			/// <summary>
			/// A new director each time, so one statement's choice does not stick to the next.
			/// </summary>
			public static ScriptDirectorBase ReadFunction
			{
				get { return new ScriptDirectorBase(TokenType.ReadFunction); }
			}
		}
	}
}
