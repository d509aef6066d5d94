/*
 * Matches a path that starts with a drive letter and colon or with a backslash, then has either a
 * single backslash or one or more segments, and ends at a word boundary. Each segment is a
 * backslash, a non-backslash character and a run of characters outside /:*?<>"|. The
 * single-backslash branch is tried first.
 */
#pragma warning disable 162,219
#pragma warning disable 219
namespace org.structs.root.Logging
{
	using System;
	using System.Text.RegularExpressions;

	public class FILE_PATH : System.Text.RegularExpressions.Regex
	{
		public FILE_PATH()
		{
			pattern = "((\\b[a-zA-Z]\\:)|(\\\\))(\\\\{1}|((\\\\{1})[^\\\\]([^/:*?<>\"" + "|]*))+)\\b";
			roptions = System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;
			internalMatchTimeout = InfiniteMatchTimeout;
			factory = new FILE_PATHFactory93();
			capsize = 1;
			InitializeReferences();
		}//# end constructor
		
		public FILE_PATH(TimeSpan TimeOut) : this()
		{
			System.Text.RegularExpressions.Regex.ValidateMatchTimeout(TimeOut);
			internalMatchTimeout = TimeOut;
		}//# end constructor
		
	} //# end outer class FILE_PATH : System.Text.RegularExpressions.Regex
}//# end outer namespace org.structs.root.Logging
