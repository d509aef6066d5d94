namespace org.structs.root.Logging
{
    using System;
    using System.Text.RegularExpressions;

    ///<summary>
    ///<para>Matches a command call of the form {cmd{param0;param1;...;param9}} followed by a space.</para>
    ///<para>The command name is captured as "cmd", the optional parameters as "p0" to "p9".</para>
    ///</summary>
    public class STX_CALL_PARAMS : Regex
    {
        /// <summary>
        /// Because of IgnorePatternWhitespace, the tabs, line breaks and spaces here are ignored,
        /// and each '#' starts a comment that runs to the line break. The look-behind skips a '{'
        /// that follows '´' or '{'. The two-character pairs let '´', '{', ';' and '}' appear inside
        /// a parameter. A trailing white-space character is required, so a call at the very end of
        /// the text never matches.
        /// </summary>
        private const string CallPattern = "(?<=^|[^´{])\t\t\\{\r\n\t(?'cmd' [^\\s{]+)\t#NO Space or '{'\r\n(\\{(?'p0' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*) ?\t#opt. 0th Param\r\n(; (?'p1' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\t#opt. 1st Param\r\n(; (?'p2' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n(; (?'p3' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n(; (?'p4' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n(; (?'p5' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n(; (?'p6' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n(; (?'p7' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n(; (?'p8' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n(; (?'p9' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n \\}\\}?)?\\s\t\t#opt. Brace + Space";

        /// <summary>
        /// ExplicitCapture means only the named groups capture; the plain parentheses only group.
        /// </summary>
        private const RegexOptions CallOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

        /// <summary>
        /// Construct the regex
        /// </summary>
        public STX_CALL_PARAMS()
            : base(CallPattern, CallOptions, Regex.InfiniteMatchTimeout)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="System.Text.RegularExpressions.Regex"/> class, using a time-out interval and a specified regular expression matching pattern.
        /// </summary>
        /// <param name='matchTimeout'>
        /// A time-out interval, or <see cref='System.Text.RegularExpressions.Regex.InfiniteMatchTimeout'/> to indicate that the method should not time out.
        /// </param>
        /// <exception cref='ArgumentOutOfRangeException'>
        /// <paramref name="matchTimeout"/> is negative, zero, or greater than approximately 24 days.
        /// </exception>
        public STX_CALL_PARAMS(TimeSpan matchTimeout)
            : base(CallPattern, CallOptions, matchTimeout)
        {
        }
    }
}
