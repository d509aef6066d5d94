/*
 * Regex preset finding numbers whose match begins with '-' or '.', with each match ending at a
 * word boundary.
 */
using System;
using System.Text.RegularExpressions;
namespace org.structs.root.Logging
{
	public class REAL_NEGATIVE : Regex
	{
		/// <summary>
		/// Unlike REAL, no \b precedes the first alternative; "-0.5" matches as '-', "0", "." and
		/// "5".
		/// </summary>
		private const string RealNegativePattern = "([-]|[-.]|-[0-9])[0-9]*[.]*[0-9]+\\b";

		private const RegexOptions RealNegativeOptions = RegexOptions.IgnorePatternWhitespace | RegexOptions.ExplicitCapture;

		public REAL_NEGATIVE() : base(RealNegativePattern, RealNegativeOptions, Regex.InfiniteMatchTimeout)
		{
		}

		public REAL_NEGATIVE(TimeSpan matchTimeout) : base(RealNegativePattern, RealNegativeOptions, matchTimeout)
		{
		}
	}
}
