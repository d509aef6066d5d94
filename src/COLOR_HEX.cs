/*
 * Subclasses Regex with a fixed pattern and fixed options; both constructors just forward them,
 * and the second also passes a match timeout.
 */
using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {


public class COLOR_HEX:Regex {

        /// <summary>
        /// Case-sensitive, so '#1A2B3C' matches but '#1a2b3c' does not; only the first branch, '#'
        /// plus six digits, is not anchored to the start.
        /// </summary>
        private const string PatternText = "\\#(\\d{6})|^\\#([A-F]{6})|^\\#([A-F]|[0-9]){6}";
        private const RegexOptions PatternOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

        public COLOR_HEX() : base(PatternText, PatternOptions) {
        }
        public COLOR_HEX(System.TimeSpan matchTimeout) : base(PatternText, PatternOptions, matchTimeout) {
        }
}
}
