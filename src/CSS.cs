using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {
	public class CSS : Regex {
		// Each selector and each declaration is taken whole, and the white space after it only where the brace follows:
		// where no rule follows, the engine gives up without trying every way to cut the text.
		private const string PatternText = "(((?>\\s*(?'selector'[^,{]+))\\s*,?(\\s*(?={))?)*?)\r\n{\r\n(((?>\\s*(?'prop'[^:]+))\\s*:(?>\\s*(?'val'[^;]+?)\\s*;)(\\s*(?=}))?)*?)\r\n}";
		/// <summary>
		/// The line breaks in the pattern above are layout only: IgnorePatternWhitespace drops
		/// them, so each brace matches a single character.
		/// </summary>
		private const RegexOptions PatternOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

		public CSS()
			: base(PatternText, PatternOptions, Regex.InfiniteMatchTimeout) {
		}

		public CSS(TimeSpan timeout)
			: base(PatternText, PatternOptions, timeout) {
		}
	}
}
