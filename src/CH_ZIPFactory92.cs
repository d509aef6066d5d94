#pragma warning disable 162,219
#pragma warning disable 219
namespace org.structs.root.Logging
{
	using System.Text.RegularExpressions;

	/// <summary>
	/// Factory instantiation of the CH_ZIP regex.
	/// </summary>
	internal class CH_ZIPFactory92 : System.Text.RegularExpressions.RegexRunnerFactory
	{
		/// <summary>
		/// Called by the base Regex whenever it needs a runner; a runner holds the state of one
		/// match in progress.
		/// </summary>
		protected override System.Text.RegularExpressions.RegexRunner CreateInstance()
			{ return new CH_ZIPRunner92();
		}//# end method CreateInstance
		
	} //# end outer class CH_ZIPFactory92 : System.Text.RegularExpressions.RegexRunnerFactory
}//# end outer namespace org.structs.root.Logging
