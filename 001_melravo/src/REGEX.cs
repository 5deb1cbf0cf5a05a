using System.Text.RegularExpressions;

namespace melravo
{
	/// <summary>
	/// Classifies the tokens that ScriptReaderBase.ReadWord returns.
	/// </summary>
	public static class REGEX
	{
		private static readonly Regex rxInteger = new Regex(@"^-?[0-9]+$");
		private static readonly Regex rxIdentifier = new Regex(@"^[^\W\d]\w*$");
		private static readonly Regex rxSyntax = new Regex(@"^[-+*/,\\;{}()!><|:\[\]^%\u00A3.?=&""$]+$");

		/// <summary>
		/// A whole number, with its minus, that fits a System.Int32.
		/// </summary>
		public static bool IsInteger(string token)
		{
			int value;
			return rxInteger.IsMatch(token) && int.TryParse(token, out value);
		}

		/// <summary>
		/// Letters, digits and '_', not starting with a digit.
		/// </summary>
		public static bool IsIdentifier(string token)
		{
			return rxIdentifier.IsMatch(token);
		}

		/// <summary>
		/// A run of the separator and operator characters, such as ",", "(" or "==".
		/// </summary>
		public static bool IsProgrammingSyntax(string token)
		{
			return rxSyntax.IsMatch(token);
		}
	}
}
