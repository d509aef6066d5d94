using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {
	public class CSS : Regex {
		private const string PatternText = "((\\s*(?'selector'[^,{]+)\\s*,?\\s*)*?)\r\n{\r\n((\\s*(?'prop'[^:]+)\\s*:\\s*(?'val'[^;]+?)\\s*;\\s*)*?)\r\n}";
		private const RegexOptions PatternOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

		public CSS()
			: base(PatternText, PatternOptions, Regex.InfiniteMatchTimeout) {
		}

		public CSS(TimeSpan timeout)
			: base(PatternText, PatternOptions, timeout) {
		}
	}
}
