/*
 * Three Regex subclasses wrap fixed patterns that pull a named 'link' group out of log text. Each
 * has a default constructor and a timeout overload. IgnorePatternWhitespace drops unescaped spaces
 * and treats each trailing '#…' as a pattern comment.
 */
using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
	/// <summary>
	/// LINK_IN_BRACES; # Link in Braces for Spaces etc.; with Alias.
	/// </summary>
	public class LINK_IN_BRACES : Regex
	{
        /// <summary>
        /// The match needs whitespace after the closing brace, e.g. "{h{my file} x" gives link "my
        /// file".
        /// </summary>
        public LINK_IN_BRACES()
            : base("\\{h\\{(?'link'.*?)\\}\\s\t#Link in Braces for Spaces etc.; with Alias",
                                RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace,
                                Regex.InfiniteMatchTimeout)
        {
        }

        public LINK_IN_BRACES(TimeSpan matchTimeout)
                    : this()
        {
            // this() has already built the pattern with an infinite timeout, so the validated
            // value replaces it afterwards.
            ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }

	/// <summary>
	/// LINK_IN_BODY; # Link in Body without Alias.
	/// </summary>
	public class LINK_IN_BODY : Regex
	{
        /// <summary>
        /// The lazy group stops at the first '}', so "{h docs/a.txt}" gives link "docs/a.txt".
        /// </summary>
        public LINK_IN_BODY()
            : base("\\{h\\s (?'link'.*?)\\}\t#Link in Body without Alias",
                                RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace,
                                Regex.InfiniteMatchTimeout)
        {
        }

        public LINK_IN_BODY(TimeSpan matchTimeout)
                    : this()
        {
            ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }

	/// <summary>
	/// LINK_IN_TEXT; # Link anywhere without Alias.
	/// </summary>
	public class LINK_IN_TEXT : Regex
	{
        public LINK_IN_TEXT()
            : base("(?'link'\t#Link anywhere without Alias\r\n[-=~_#'\\(]?\\b(https?://|ftps?://|file://|www\\.)\r\n[-A-Za-z0-9+&@#/%=~_()|$*'?!:,.;]*\r\n[-A-Za-z0-9+&@#/%=~_()|$*'] #no Punctn\r\n)",
                                RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace,
                                Regex.InfiniteMatchTimeout)
        {
        }

        public LINK_IN_TEXT(TimeSpan matchTimeout)
                    : this()
        {
            ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }
}
