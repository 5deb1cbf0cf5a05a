namespace melravo
{
	/// <summary>
	/// Holds only constants; instances carry no state.
	/// </summary>
	public class CopyrightInformation
	{
		public const string Author    = "Alex Morgan";
		public const string Copyright = "Copyright (c) Alex Morgan 2010";
		public const string Description = "Custom controls designed to mimic windows xp";
		public const string Rights = "All rights reserved.";

		public CopyrightInformation()
		{
		}
	}
}
