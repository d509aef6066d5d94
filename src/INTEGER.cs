namespace org.structs.root.Logging {
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// <para><span class="description">Will match INTEGERs with or without the sign plus or minus </span></para>
    /// 
    /// <div class="code">[-+]?\b\d+\b</div>
    /// </summary>
    public class INTEGER : Regex {

        /// <summary>
        /// \d matches any Unicode decimal digit here. The sign sits outside the word boundary, so
        /// "-42 apples" yields "-42", while "abc123" yields nothing.
        /// </summary>
        private const string Expression = "[-+]?\\b\\d+\\b";

        /// <summary>
        /// ExplicitCapture stops unnamed groups from capturing. IgnorePatternWhitespace would drop
        /// any literal space added to the pattern.
        /// </summary>
        private const RegexOptions ExpressionOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

        /// <summary>
        /// INTEGER()
        /// </summary>
        public INTEGER()
            : base(Expression, ExpressionOptions, Regex.InfiniteMatchTimeout) {
        }

        /// <summary>
        /// INTEGER(TimeSpan)
        /// </summary>
        public INTEGER(TimeSpan timeout)
            : base(Expression, ExpressionOptions, timeout) {
        }
    }
}
