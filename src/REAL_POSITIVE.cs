/*
 * Regex preset finding unsigned decimal numbers that start with '.' or with a digit at a word
 * boundary.
 */
using System;
using System.Text.RegularExpressions;
namespace org.structs.root.Logging
{
	public class REAL_POSITIVE : Regex
	{
		/// <summary>
		/// In "12.5", \b[0-9] takes "1", then "2", "." and "5" complete the match.
		/// </summary>
		private const string RealPositivePattern = "([.]|\\b[0-9])[0-9]*[.]*[0-9]+\\b";

		private const RegexOptions RealPositiveOptions = RegexOptions.IgnorePatternWhitespace | RegexOptions.ExplicitCapture;

		public REAL_POSITIVE() : base(RealPositivePattern, RealPositiveOptions, Regex.InfiniteMatchTimeout)
		{
		}

		public REAL_POSITIVE(TimeSpan matchTimeout) : base(RealPositivePattern, RealPositiveOptions, matchTimeout)
		{
		}
	}
}
