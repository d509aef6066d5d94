/*
 * Matches the CH_ZIP pattern directly: FindFirstChar moves runtextpos to the next candidate
 * character, and Go tests only that one position for a boundary, a digit 1-9, three digits 0-9 and
 * a closing boundary, with no backtracking.
 */
#pragma warning disable 162,219
#pragma warning disable 219
namespace org.structs.root.Logging
{
	using System.Text.RegularExpressions;

	/// <summary>
	/// Custom implementation of the Runner abstract class
	/// </summary>
	internal class CH_ZIPRunner92 : System.Text.RegularExpressions.RegexRunner
	{
		private const string FirstCharClass = "\0\u0002\01:";

		protected override void Go()
		{
			string text = runtext;
			int textBeg = runtextbeg;
			int textEnd = runtextend;
			int start = runtextpos;
			int end = start + 4;

			CheckTimeout();
			// The length test comes before any indexing, so start+3 stays in range; in "x 8001."
			// at start 2 all four digits pass and end 6 lies before '.', which is a boundary.
			if (IsBoundary(start, textBeg, textEnd)
				&& textEnd - start >= 4
				&& text[start] >= '1' && text[start] <= '9'
				&& text[start + 1] >= '0' && text[start + 1] <= '9'
				&& text[start + 2] >= '0' && text[start + 2] <= '9'
				&& text[start + 3] >= '0' && text[start + 3] <= '9'
				&& IsBoundary(end, textBeg, textEnd))
			{
				CheckTimeout();
				// A group 0 capture is what reports success, and runtextpos moves past the match.
				Capture(0, start, end);
				runtextpos = end;
				return;
			}

			CheckTimeout();
			// Leaving no capture and the position unchanged reports a miss at this position, so
			// the scan moves on.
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
		
		protected override void InitTrackCount() { runtrackcount = 3;
		}//# end method InitTrackCount
		
	} //# end outer class CH_ZIPRunner92 : System.Text.RegularExpressions.RegexRunner
}//# end outer namespace org.structs.root.Logging
