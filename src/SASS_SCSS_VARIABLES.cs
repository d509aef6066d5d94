/*
 * Holds a pattern that takes a name and a value from dollar-prefixed assignments ending in a
 * semicolon, read through the named groups key and value.
 */
namespace org.structs.root.Logging {
    using System;
    using System.Text.RegularExpressions;
    public class SASS_SCSS_VARIABLES : System.Text.RegularExpressions.Regex {
        public SASS_SCSS_VARIABLES() : this(System.Text.RegularExpressions.Regex.InfiniteMatchTimeout) {
        }
        /// <summary>
        /// Both .+ are greedy and stop at line ends, so "$a:b:c;" gives key "a:b" and value "c".
        /// </summary>
        public SASS_SCSS_VARIABLES(System.TimeSpan matchTimeout) : base(
                "\\$(?<key>.+):\\s*(?<value>.+);",
                System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace,
                matchTimeout) {
        }
    }
}
