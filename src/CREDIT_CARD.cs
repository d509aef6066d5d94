/*
 * Regex subclasses that find card-number-like digit runs in text, each fixing its own pattern and
 * options. Every class has a parameterless constructor and one that takes a match timeout. The
 * first six parameterless constructors pass Regex.InfiniteMatchTimeout; the last three pass no
 * timeout. Patterns check only prefix and length, never a checksum.
 */
using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {
 public class CREDIT_CARD_BASIC : Regex {
  /// <summary>
  /// Matches 13 to 16 digits, each optionally followed by spaces or hyphens, so "4111 1111 1111
  /// 1111" matches as one run. The space inside the character class still counts under
  /// IgnorePatternWhitespace.
  /// </summary>
  private const string CardPattern = "\\b(?:\\d[ -]*?){13,16}\\b";
  /// <summary>
  /// All groups are already non-capturing, so a match carries only the whole-match group.
  /// </summary>
  private const RegexOptions CardOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

  public CREDIT_CARD_BASIC()
   : base(CardPattern, CardOptions, Regex.InfiniteMatchTimeout) {
  }

  public CREDIT_CARD_BASIC(TimeSpan matchTimeout)
   : base(CardPattern, CardOptions, matchTimeout) {
  }
 }
 public class CREDIT_CARD : Regex {
  /// <summary>
  /// Alternatives, in order: Visa with 13 or 16 digits, 51–55 with 16, 6011 with 16, Diners-style
  /// 300–305/36/38 with 14, and 34/37 with 15. The 6011 branch does not accept the 65 prefix that
  /// CREDIT_CARD_DISCOVER allows.
  /// </summary>
  private const string CardPattern = "\\b(?:4[0-9]{12}(?:[0-9]{3})?|5[1-5][0-9]{14}|6011[0-9]{12}|3(?:0[0-5]|[68][0-9])[0-9]{11}|3[47][0-9]{13})\\b";
  private const RegexOptions CardOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

  public CREDIT_CARD()
   : base(CardPattern, CardOptions, Regex.InfiniteMatchTimeout) {
  }

  public CREDIT_CARD(TimeSpan matchTimeout)
   : base(CardPattern, CardOptions, matchTimeout) {
  }
 }
 public class CREDIT_CARD_AMERICAN_EXPRESS : Regex {
  /// <summary>
  /// 34 or 37 plus 13 digits gives 15 digits.
  /// </summary>
  private const string CardPattern = "\\b3[47][0-9]{13}\\b";
  private const RegexOptions CardOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

  public CREDIT_CARD_AMERICAN_EXPRESS()
   : base(CardPattern, CardOptions, Regex.InfiniteMatchTimeout) {
  }

  public CREDIT_CARD_AMERICAN_EXPRESS(TimeSpan matchTimeout)
   : base(CardPattern, CardOptions, matchTimeout) {
  }
 }
 public class CREDIT_CARD_DINERS_CLUB : Regex {
  /// <summary>
  /// 300–305, 36x or 38x plus 11 digits gives 14 digits.
  /// </summary>
  private const string CardPattern = "\\b3(?:0[0-5]|[68][0-9])[0-9]{11}\\b";
  private const RegexOptions CardOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

  public CREDIT_CARD_DINERS_CLUB()
   : base(CardPattern, CardOptions, Regex.InfiniteMatchTimeout) {
  }

  public CREDIT_CARD_DINERS_CLUB(TimeSpan matchTimeout)
   : base(CardPattern, CardOptions, matchTimeout) {
  }
 }
 public class CREDIT_CARD_DISCOVER : Regex {
  /// <summary>
  /// 6011 or 65 plus two digits, then 12 more, gives 16 digits.
  /// </summary>
  private const string CardPattern = "\\b6(?:011|5[0-9]{2})[0-9]{12}\\b";
  private const RegexOptions CardOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

  public CREDIT_CARD_DISCOVER()
   : base(CardPattern, CardOptions, Regex.InfiniteMatchTimeout) {
  }

  public CREDIT_CARD_DISCOVER(TimeSpan matchTimeout)
   : base(CardPattern, CardOptions, matchTimeout) {
  }
 }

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
		/// <summary>
		/// 2131 or 1800 plus 11 digits gives 15 digits; 35 plus three digits plus 11 gives 16.
		/// </summary>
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
		/// <summary>
		/// 4 plus 12 digits gives 13; the optional three digits give 16.
		/// </summary>
		private const string PatternText = @"\b4[0-9]{12}(?:[0-9]{3})?\b";
		private const System.Text.RegularExpressions.RegexOptions PatternOptions = System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;

		public CREDIT_CARD_VISA(): base(PatternText, PatternOptions) 
		{
		}
		
		public CREDIT_CARD_VISA(System.TimeSpan timeout): base(PatternText, PatternOptions, timeout) 
		{
		}
	}
}
