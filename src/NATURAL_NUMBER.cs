namespace org.structs.root.Logging {
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// <para><span class="description">Match only positive integers greater than 0 </span></para>
    /// 
    /// <div class="code">\b0*[1-9][0-9]*\b</div>
    /// </summary>
    public class NATURAL_NUMBER : Regex {

        /// <summary>
        /// The leading zeros are absorbed, so "007" matches whole. "000" never matches, because a
        /// nonzero digit is required.
        /// </summary>
        private const string Expression = "\\b0*[1-9][0-9]*\\b";

        /// <summary>
        /// No group is written in the pattern, so ExplicitCapture has no effect on the result.
        /// </summary>
        private const RegexOptions ExpressionOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

        /// <summary>
        /// NATURAL_NUMBER()
        /// </summary>
        public NATURAL_NUMBER()
            : base(Expression, ExpressionOptions, Regex.InfiniteMatchTimeout) {
        }

        /// <summary>
        /// NATURAL_NUMBER(TimeSpan)
        /// </summary>
        public NATURAL_NUMBER(TimeSpan timeout)
            : base(Expression, ExpressionOptions, timeout) {
        }
    }
}
