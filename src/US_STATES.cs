/*
 * Matches any two-letter upper-case code listed in the pattern, such as "NY" or "TX". With no
 * boundary anchors it also matches inside longer text, such as "CA" in "CATS", and without
 * IgnoreCase lower-case text never matches. The TimeSpan constructor validates and replaces the
 * infinite timeout.
 */
#pragma warning disable 162,219
#pragma warning disable 219
namespace org.structs.root.Logging
{
	using System;
	using System.Text.RegularExpressions;

	public class US_STATES : System.Text.RegularExpressions.Regex
	{
		public US_STATES()
		{
			pattern = "(?:(A[KLRZ]|C[AOT]|D[CE]|FL|GA|HI|I[ADLN]|K[SY]|LA|M[ADEINOST]|N[CDEHJMVY]|O[HKR]|P[AR]|RI|S[CD]|T[NX]|UT|V[AIT]|W[AIVY]))";
			roptions = System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;
			internalMatchTimeout = InfiniteMatchTimeout;
			factory = new US_STATESFactory91();
			capsize = 1;
			InitializeReferences();
		}//# end constructor
		
		public US_STATES(TimeSpan TimeOut) : this()
		{
			System.Text.RegularExpressions.Regex.ValidateMatchTimeout(TimeOut);
			internalMatchTimeout = TimeOut;
		}//# end constructor
		
	} //# end outer class US_STATES : System.Text.RegularExpressions.Regex
}//# end outer namespace org.structs.root.Logging
