namespace org.structs.root.Logging {
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// <para><span class="description">Matches a numerical value and nothing else, this can also be signed and contain a floating point value</span></para>
    /// 
    /// <div class="code">[-+]?((\b[0-9]+)?\.)?\b[0-9]+([eE][-+]?[0-9]+)?\b</div>
    /// </summary>
    public class NUMBER : Regex {

        /// <summary>
        /// Samples: "3.14", ".5", "1e10" and "-2.5E-3" each match whole. For "1." the fraction
        /// group needs a digit after the dot, so only "1" matches.
        /// </summary>
        private const string Expression = "[-+]?((\\b[0-9]+)?\\.)?\\b[0-9]+([eE][-+]?[0-9]+)?\\b";

        /// <summary>
        /// ExplicitCapture leaves the fraction and exponent groups non-capturing, so only the whole
        /// match is reported.
        /// </summary>
        private const RegexOptions ExpressionOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

        /// <summary>
        /// NUMBER()
        /// </summary>
        public NUMBER()
            : base(Expression, ExpressionOptions, Regex.InfiniteMatchTimeout) {
        }

        /// <summary>
        /// NUMBER(TimeSpan)
        /// </summary>
        public NUMBER(TimeSpan timeout)
            : base(Expression, ExpressionOptions, timeout) {
        }
    }
}
