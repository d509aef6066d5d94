namespace org.structs.root.Logging {
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// <para><span class="description">Matches integer with only a negative sign</span></para>
    /// 
    /// <div class="code">-([0-9])[0-9]*\b</div>
    /// </summary>
    public class INTEGER_NEGATIVE : Regex {

        /// <summary>
        /// There is no leading boundary, so "5-3" yields "-3". "-12a" fails, since shorter digit
        /// runs also end before a word character.
        /// </summary>
        private const string Expression = "-([0-9])[0-9]*\\b";

        /// <summary>
        /// ExplicitCapture leaves the parentheses uncaptured; only group 0 is set.
        /// </summary>
        private const RegexOptions ExpressionOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

        /// <summary>
        /// INTEGER_NEGATIVE()
        /// </summary>
        public INTEGER_NEGATIVE()
            : base(Expression, ExpressionOptions, Regex.InfiniteMatchTimeout) {
        }

        /// <summary>
        /// INTEGER_NEGATIVE(TimeSpan)
        /// </summary>
        public INTEGER_NEGATIVE(TimeSpan timeout)
            : base(Expression, ExpressionOptions, timeout) {
        }
    }
}
