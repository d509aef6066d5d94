/*
 * Finds C-style block comments by regular expression, with no match timeout unless one is given.
 */
using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {
	public class C_COMMENT_MULTI : Regex {
		private const string PatternText = "/\\*[\\s\\S]*?\\*/";
		private const RegexOptions PatternOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

		public C_COMMENT_MULTI()
			: base(PatternText, PatternOptions, Regex.InfiniteMatchTimeout) {
		}

		public C_COMMENT_MULTI(TimeSpan timeout)
			: base(PatternText, PatternOptions, timeout) {
		}
	}
}
