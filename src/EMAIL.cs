/*
 * Regex subclass that finds e-mail addresses whose host is either dotted domain labels or a
 * bracketed IPv4 address.
 */
namespace org.structs.root.Logging
{
	using System;
	using System.Text.RegularExpressions;

	public class EMAIL : Regex
	{
		private const string EmailPattern = "\\b([a-zA-Z0-9_\\-\\.]+)@\t# user@...\r\n((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)\t# IP-Address or\r\n|(([a-zA-Z0-9\\-]+\\.)+))\t\t# domain-Name.\r\n([a-zA-Z]{2,4}|[0-9]{1,3})\t# primary domain Name or last IP-Part\r\n(\\]?)\\b";

		/// <summary>
		/// IgnorePatternWhitespace makes the pattern's tabs, line breaks and # notes ignored;
		/// ExplicitCapture stops its unnamed groups from capturing.
		/// </summary>
		private const RegexOptions EmailOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

		public EMAIL()
			: base(EmailPattern, EmailOptions, Regex.InfiniteMatchTimeout)
		{
		}
		
		public EMAIL(TimeSpan matchTimeout)
			: base(EmailPattern, EmailOptions, matchTimeout)
		{
		}
	}
} // end namespace org.structs.root.Logging
