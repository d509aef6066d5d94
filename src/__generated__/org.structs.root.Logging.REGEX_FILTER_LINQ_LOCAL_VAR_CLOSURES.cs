using System;
using System.CodeDom.Compiler;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
	public class REGEX_FILTER_LINQ_LOCAL_VAR_CLOSURES : Regex
	{
		public REGEX_FILTER_LINQ_LOCAL_VAR_CLOSURES() 
		{
			pattern = "value\\(.*?<>c__DisplayClass.?.?\\)\\.";
			roptions = RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace;
			internalMatchTimeout = TimeSpan.FromTicks(-10000L);
			factory = new REGEX_FILTER_LINQ_LOCAL_VAR_CLOSURESFactory121();
			capsize = 1;
			InitializeReferences();
		}
		
		public REGEX_FILTER_LINQ_LOCAL_VAR_CLOSURES(TimeSpan matchTimeout) : this() 
		{
			ValidateMatchTimeout(matchTimeout);
			this.internalMatchTimeout = matchTimeout;
		}
	}
}
