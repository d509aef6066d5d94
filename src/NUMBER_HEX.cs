/*
 * Subclasses Regex to test whether a whole string is hexadecimal digits, forwarding a fixed
 * pattern and options, with an optional timeout.
 */
using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {


public class NUMBER_HEX:Regex {

        /// <summary>
        /// Anchored at both ends, so 'ff00' matches, while '0xff' and the empty string fail.
        /// </summary>
        private const string PatternText = "^[0-9a-fA-F]+$";
        private const RegexOptions PatternOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

        public NUMBER_HEX() : base(PatternText, PatternOptions) {
        }
        public NUMBER_HEX(System.TimeSpan matchTimeout) : base(PatternText, PatternOptions, matchTimeout) {
        }
}
}
