/*
 * Holds a fixed pattern for five-digit codes with an optional leading D and an optional dash or D,
 * used through the inherited Regex matching methods.
 */
namespace org.structs.root.Logging {
    using System;
    using System.Text.RegularExpressions;
    public class DE_ZIP : System.Text.RegularExpressions.Regex {
        public DE_ZIP() : this(System.Text.RegularExpressions.Regex.InfiniteMatchTimeout) {
        }
        /// <summary>
        /// The pattern is unanchored, so "D-12345" matches whole and "123456" yields "12345".
        /// </summary>
        public DE_ZIP(System.TimeSpan matchTimeout) : base(
                "[D]?[-D]?[0-9]{5}",
                System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace,
                matchTimeout) {
        }
    }
}
