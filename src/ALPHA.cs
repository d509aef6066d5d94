/*
 * Regex preset matching a single ASCII letter at a time. The constructors differ only in match
 * timeout.
 */
using System;
using System.Text.RegularExpressions;
namespace org.structs.root.Logging
{
	public class ALPHA : Regex
	{
		private const string AlphaPattern = "[a-zA-Z]";

		/// <summary>
		/// ExplicitCapture keeps unnamed groups from capturing.
		/// </summary>
		private const RegexOptions AlphaOptions = RegexOptions.IgnorePatternWhitespace | RegexOptions.ExplicitCapture;

		public ALPHA() : base(AlphaPattern, AlphaOptions, Regex.InfiniteMatchTimeout)
		{
		}

		public ALPHA(TimeSpan matchTimeout) : base(AlphaPattern, AlphaOptions, matchTimeout)
		{
		}
	}
}
