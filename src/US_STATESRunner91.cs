#pragma warning disable 162,219
#pragma warning disable 219
namespace org.structs.root.Logging
{
	using System;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Custom implementation of the Runner abstract class
	/// </summary>
	internal class US_STATESRunner91 : System.Text.RegularExpressions.RegexRunner
	{
		private const string FirstCharClass = "\0\n\0ABCEFJKQRX";

		// Each entry is a first letter followed by the letters allowed after it, in pattern order.
		private static readonly string[] Alternatives =
		{
			"AKLRZ", "CAOT", "DCE", "FL", "GA", "HI", "IADLN", "KSY", "LA", "MADEINOST",
			"NCDEHJMVY", "OHKR", "PAR", "RI", "SCD", "TNX", "UT", "VAIT", "WAIVY"
		};

		protected override void Go()
		{
			string text = runtext;
			int textEnd = runtextend;
			int start = runtextpos;

			CheckTimeout();
			// Two characters must remain before text[start + 1] is read; with only one left, this
			// start fails.
			if (textEnd - start >= 2)
			{
				foreach (string alternative in Alternatives)
				{
					CheckTimeout();
					// Searching from index 1 skips the leading letter, so "AA" is rejected
					// although 'A' leads "AKLRZ". First letters are unique, so at most one entry
					// matches: "NY" matches, "NA" does not.
					if (text[start] == alternative[0] && alternative.IndexOf(text[start + 1], 1) >= 0)
					{
						Capture(0, start, start + 2);
						runtextpos = start + 2;
						return;
					}
				}
			}

			CheckTimeout();
			// With no capture recorded, the base scan treats this start as failed.
			runtextpos = start;
		}//# end method Go
		
		protected override bool FindFirstChar()
		{
			int pos = runtextpos;
			string text = runtext;
			int textEnd = runtextend;

			if (pos >= textEnd)
				return false;

			while (pos < textEnd)
			{
				if (CharInClass(text[pos], FirstCharClass))
				{
					runtextpos = pos;
					return true;
				}
				pos++;
			}

			runtextpos = pos;
			return false;
		}//# end method FindFirstChar
		
		protected override void InitTrackCount() { runtrackcount = 39;
		}//# end method InitTrackCount
		
	} //# end outer class US_STATESRunner91 : System.Text.RegularExpressions.RegexRunner
}//# end outer namespace org.structs.root.Logging
