/*
 * Finds CSS block comments by regular expression, with no match timeout unless one is given.
 */
using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {
	public class CSS_COMMENT : Regex {
		private const string PatternText = "/\\*[^\\/]+/";
		private const RegexOptions PatternOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

		public CSS_COMMENT()
			: base(PatternText, PatternOptions, Regex.InfiniteMatchTimeout) {
		}

		public CSS_COMMENT(TimeSpan timeout)
			: base(PatternText, PatternOptions, timeout) {
		}
	}
}
