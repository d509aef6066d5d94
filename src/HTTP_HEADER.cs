using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
	/// <summary>
	/// HTTP_HEADER; Header name at the start of an HTTP header line.
	/// </summary>
	public class HTTP_HEADER : Regex
	{
        /// <summary>
        /// [^\d\W] is a word character other than a digit, so names never start with a digit or
        /// hyphen.
        /// </summary>
        public HTTP_HEADER()
            : base(@"^\s*[^\d\W][\w-]*\s*:",
                                RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace,
                                Regex.InfiniteMatchTimeout)
        {
        }

        public HTTP_HEADER(TimeSpan matchTimeout)
                    : this()
        {
            // Validated first, so a bad timeout throws.
            ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }
}
