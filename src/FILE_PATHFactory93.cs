#pragma warning disable 162,219
#pragma warning disable 219
namespace org.structs.root.Logging
{
	using System.Text.RegularExpressions;

	/// <summary>
	/// Factory instantiation of the FILE_PATH regex.
	/// </summary>
	internal class FILE_PATHFactory93 : System.Text.RegularExpressions.RegexRunnerFactory
	{
		/// <summary>
		/// Called by the base Regex whenever it needs a runner; a runner holds the state of one
		/// match in progress.
		/// </summary>
		protected override System.Text.RegularExpressions.RegexRunner CreateInstance()
			{ return new FILE_PATHRunner93();
		}//# end method CreateInstance
		
	} //# end outer class FILE_PATHFactory93 : System.Text.RegularExpressions.RegexRunnerFactory
}//# end outer namespace org.structs.root.Logging
