/*
 * Regex preset finding signed or unsigned decimal numbers, with each match ending at a word
 * boundary.
 */
using System;
using System.Text.RegularExpressions;
namespace org.structs.root.Logging
{
	public class REAL : Regex
	{
		/// <summary>
		/// For "-3.14", '-' opens the match, then "3", "." and "14" follow.
		/// </summary>
		private const string RealPattern = "([-]|[.]|[-.]|\\b[0-9])[0-9]*[.]*[0-9]+\\b";

		private const RegexOptions RealOptions = RegexOptions.IgnorePatternWhitespace | RegexOptions.ExplicitCapture;

		public REAL() : base(RealPattern, RealOptions, Regex.InfiniteMatchTimeout)
		{
		}

		public REAL(TimeSpan matchTimeout) : base(RealPattern, RealOptions, matchTimeout)
		{
		}
	}
}
