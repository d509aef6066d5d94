/*
 * Regex subclass that matches one element from its opening tag to the closing tag of the same
 * name, capturing name, attribute text and content.
 */
using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
	public class XML_ELEMENT: System.Text.RegularExpressions.Regex 
	{
		/// <summary>
		/// The lazy Content stops at the first closing tag named like Name; for
		/// &lt;b&gt;x&lt;/b&gt;, Name is b, Attributes is empty and Content is x.
		/// </summary>
		private const string PatternText = @"<(?'Name'[A-Za-z][-A-Za-z0-9]*)(\s(?'Attributes'[^>]*))?>(?'Content'.*?)</\k'Name'>";
		private const System.Text.RegularExpressions.RegexOptions PatternOptions = System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;

		public XML_ELEMENT(): base(PatternText, PatternOptions) 
		{
		}
		
		public XML_ELEMENT(System.TimeSpan timeout): base(PatternText, PatternOptions, timeout) 
		{
		}
	}
}
