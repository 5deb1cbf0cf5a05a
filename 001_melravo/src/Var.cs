using System;

namespace melravo
{
	/// <summary>
	/// A single token with the type worked out from its text.
	/// </summary>
	public class Var
	{
		#region Enumerated value types

		public enum PType
		{
			Keyword,
			Integer,
			String,
			Partstring,
			Error,
			Syntax,
		}

		#endregion

		/* 
		 * error variables are generated for strings and partial strings (ie. missed ")
		 * and for numbers which are too large to be stored in a System.Int32
		 * */

		public static Var P(string token, PType param_type)
		{
			return new Var(token, param_type);
		}

		public static Var P(PType param_type)
		{
			// Tokens made from a type alone hold the text "0".
			return new Var("0", param_type);
		}

		public static Var P(string token)
		{
			return new Var(token);
		}

		#region Settings

		public Var(string token, PType param_type)
		{
			sValue = token;
			vType = param_type;
		}

		public Var(string token)
		{
			sValue = token;

			// now determine the type
			if (REGEX.IsInteger(token))
			{
				vType = PType.Integer;
			}
			else if (REGEX.IsIdentifier(token))
			{
				vType = PType.Keyword;
			}
			else if (REGEX.IsProgrammingSyntax(token))
			{
				vType = PType.Syntax;
			}
			else
			{
				// otherwise check for error string
				// strings are combined to include spaces

				// we determine if are a string/partstring/error here...

				if(token.Trim().Contains(" "))
				{
					// might be a partstring

					if (token.StartsWith("\0\0\0", StringComparison.Ordinal))
					{
						// we have a partial string
						vType = PType.Partstring;
					}
					else
					{
						vType = PType.String;
					}
						return;
				}

				// otherwise
				vType = PType.Error;
			}
		}

		#endregion

		#region Properties

		public PType Type
		{
			get { return vType; }
		}

		public string Value
		{
			get { return sValue; }
		}

		/// <summary>
		/// Partial strings count as errors along with Error tokens.
		/// </summary>
		public bool ParseError
		{
			get { return vType == PType.Error || vType == PType.Partstring; }
		}

		#endregion

		public override string ToString()
		{
			return Value;
		}

		#region Basic System overloads

		public static explicit operator string(Var v)
		{
			return v.Value;
		}

		#endregion

		private PType vType;
		private string sValue;
	}
}
