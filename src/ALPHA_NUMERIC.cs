/*
 * Regex preset matching one ASCII letter or digit per match, so "a1" yields two separate matches.
 */
using System;
using System.Text.RegularExpressions;
namespace org.structs.root.Logging
{
	public class ALPHA_NUMERIC : Regex
	{
		private const string AlphaNumericPattern = "[a-zA-Z0-9]";

		private const RegexOptions AlphaNumericOptions = RegexOptions.IgnorePatternWhitespace | RegexOptions.ExplicitCapture;

		/// <summary>
		/// No timeout is applied, so matching runs until it finishes.
		/// </summary>
		public ALPHA_NUMERIC() : base(AlphaNumericPattern, AlphaNumericOptions, Regex.InfiniteMatchTimeout)
		{
		}

		public ALPHA_NUMERIC(TimeSpan matchTimeout) : base(AlphaNumericPattern, AlphaNumericOptions, matchTimeout)
		{
		}
	}
}
