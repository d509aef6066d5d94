/*
 * Finds standalone four-digit numbers whose first digit is 1-9, such as 8001 in "CH-8001", but not
 * 0800 or the digits inside 12345. The constructor sets the fields the base Regex reads, then
 * calls InitializeReferences.
 */
#pragma warning disable 162,219
#pragma warning disable 219
namespace org.structs.root.Logging
{
	using System;
	using System.Text.RegularExpressions;

	public class CH_ZIP : System.Text.RegularExpressions.Regex
	{
		public CH_ZIP()
		{
			pattern = "\\b[1-9][0-9][0-9][0-9]\\b";
			roptions = System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;
			internalMatchTimeout = InfiniteMatchTimeout;
			factory = new CH_ZIPFactory92();
			capsize = 1;
			InitializeReferences();
		}//# end constructor
		
		public CH_ZIP(TimeSpan TimeOut) : this()
		{
			System.Text.RegularExpressions.Regex.ValidateMatchTimeout(TimeOut);
			// Replaces the infinite timeout set by the chained constructor, after
			// ValidateMatchTimeout has checked the value.
			internalMatchTimeout = TimeOut;
		}//# end constructor
		
	} //# end outer class CH_ZIP : System.Text.RegularExpressions.Regex
}//# end outer namespace org.structs.root.Logging
