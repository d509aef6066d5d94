/*
 * Subclasses Regex to find MAC-style addresses, forwarding a fixed pattern and options, with an
 * optional match timeout.
 */
using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {


public class MAC_ADDRESS:Regex {

        /// <summary>
        /// Unanchored and case-sensitive: six uppercase hex pairs joined by ':' or '-'. The
        /// separators may be mixed, as in '00:1A-2B:3C:4D:5E'.
        /// </summary>
        private const string PatternText = "([0-9A-F]{2}[:-]){5}([0-9A-F]{2})";
        private const RegexOptions PatternOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

        public MAC_ADDRESS() : base(PatternText, PatternOptions) {
        }
        public MAC_ADDRESS(System.TimeSpan matchTimeout) : base(PatternText, PatternOptions, matchTimeout) {
        }
}
}
