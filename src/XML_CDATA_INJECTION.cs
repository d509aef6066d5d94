/*
 * Holds a pattern for runs of text with at least one of < > ' " ! & [ ], each followed by optional
 * CDATA tokens, repeated one or more times.
 */
namespace org.structs.root.Logging {
    using System;
    using System.Text.RegularExpressions;
    public class XML_CDATA_INJECTION : System.Text.RegularExpressions.Regex {
        public XML_CDATA_INJECTION() : this(System.Text.RegularExpressions.Regex.InfiniteMatchTimeout) {
        }
        /// <summary>
        /// IgnorePatternWhitespace drops the CR LF pairs outside the character classes, so they
        /// match nothing, and ExplicitCapture leaves f, holding the last CDATA token, as the only
        /// capturing group.
        /// </summary>
        public XML_CDATA_INJECTION(System.TimeSpan matchTimeout) : base(
                "([a-zA-Z0-9\\-\\$\\s\\.#@%^*\\(\\){}|:;,?+=/]*[<>\'\\\"!&\\[\\]]+\r\n(?\'f\'(\\s|)CDATA(\\s|))*\r\n[a-zA-Z0-9<>\'\\\"!&\\[\\]\\-\\$\\s\\.#@%^*\\(\\){}|:;,?+=/]*)+",
                System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace,
                matchTimeout) {
        }
    }
}
