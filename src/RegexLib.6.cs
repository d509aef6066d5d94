using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
	public class CREDIT_CARD_MASTER_CARD: System.Text.RegularExpressions.Regex 
	{
		private const string PatternText = @"\b5[1-5][0-9]{14}\b";
		private const System.Text.RegularExpressions.RegexOptions PatternOptions = System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;

		public CREDIT_CARD_MASTER_CARD(): base(PatternText, PatternOptions) 
		{
		}
		
		public CREDIT_CARD_MASTER_CARD(System.TimeSpan timeout): base(PatternText, PatternOptions, timeout) 
		{
		}
	}
	
	public class CREDIT_CARD_JCB: System.Text.RegularExpressions.Regex 
	{
		private const string PatternText = @"\b(?:2131|1800|35\d{3})\d{11}\b";
		private const System.Text.RegularExpressions.RegexOptions PatternOptions = System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;

		public CREDIT_CARD_JCB(): base(PatternText, PatternOptions) 
		{
		}
		
		public CREDIT_CARD_JCB(System.TimeSpan timeout): base(PatternText, PatternOptions, timeout) 
		{
		}
	}
	
	public class CREDIT_CARD_VISA: System.Text.RegularExpressions.Regex 
	{
		private const string PatternText = @"\b4[0-9]{12}(?:[0-9]{3})?\b";
		private const System.Text.RegularExpressions.RegexOptions PatternOptions = System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;

		public CREDIT_CARD_VISA(): base(PatternText, PatternOptions) 
		{
		}
		
		public CREDIT_CARD_VISA(System.TimeSpan timeout): base(PatternText, PatternOptions, timeout) 
		{
		}
	}
	
	public class XML_ELEMENT: System.Text.RegularExpressions.Regex 
	{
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
