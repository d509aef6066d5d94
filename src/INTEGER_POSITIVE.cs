/*
 * Wraps one fixed digit-run pattern in a Regex subclass, so callers construct it and use the
 * inherited matching methods; the two constructors differ only in match timeout.
 */
namespace org.structs.root.Logging {
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// <para><span class="description">Matches integer without a sign</span></para>
    /// 
    /// <div class="code">\b([0-9])[0-9]*\b</div>
    /// </summary>
    public class INTEGER_POSITIVE : Regex {

        /// <summary>
        /// Word boundaries on both ends stop a match inside a longer word, so "x12" yields nothing,
        /// while "12 and 7" yields "12" then "7".
        /// </summary>
        private const string Expression = "\\b([0-9])[0-9]*\\b";

        /// <summary>
        /// ExplicitCapture makes the parentheses non-capturing, leaving only group 0.
        /// </summary>
        private const RegexOptions ExpressionOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

        /// <summary>
        /// INTEGER_POSITIVE()
        /// </summary>
        public INTEGER_POSITIVE()
            : base(Expression, ExpressionOptions, Regex.InfiniteMatchTimeout) {
        }

        /// <summary>
        /// INTEGER_POSITIVE(TimeSpan)
        /// </summary>
        public INTEGER_POSITIVE(TimeSpan timeout)
            : base(Expression, ExpressionOptions, timeout) {
        }
    }
}
