/*
 * Subclasses Regex with a fixed phone-number pattern; both constructors forward the pattern and
 * options, and the second adds a match timeout.
 */
using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {


public class DE_PHONE_DIN_5008:Regex {

        /// <summary>
        /// Escaped spaces stay literal under IgnorePatternWhitespace, so '+49 30 1234567-89'
        /// matches the first branch; ExplicitCapture leaves the unnamed groups uncaptured.
        /// </summary>
        private const string PatternText = "(\\+[1-9]\\d+)\\ ([1-9]\\d+)\\ ([1-9]\\d+)(\\-\\d+){0,1}|(0\\d+)\\ ([1-9]\\d+)(\\-\\d+){0,1}$|^([1-9]\\d+)(\\-\\d+){0,1}";
        private const RegexOptions PatternOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

        public DE_PHONE_DIN_5008() : base(PatternText, PatternOptions) {
        }
        public DE_PHONE_DIN_5008(System.TimeSpan matchTimeout) : base(PatternText, PatternOptions, matchTimeout) {
        }
}
}
