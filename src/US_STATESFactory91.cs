#pragma warning disable 162,219
#pragma warning disable 219
namespace org.structs.root.Logging
{
	using System.Text.RegularExpressions;

	/// <summary>
	/// Factory instantiation of the US_STATES regex.
	/// </summary>
	internal class US_STATESFactory91 : System.Text.RegularExpressions.RegexRunnerFactory
	{
		/// <summary>
		/// Called by the base Regex whenever it needs a runner; a runner holds the state of one
		/// match in progress.
		/// </summary>
		protected override System.Text.RegularExpressions.RegexRunner CreateInstance()
			{ return new US_STATESRunner91();
		}//# end method CreateInstance
		
	} //# end outer class US_STATESFactory91 : System.Text.RegularExpressions.RegexRunnerFactory
}//# end outer namespace org.structs.root.Logging
